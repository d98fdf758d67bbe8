/*
 * Maps the XML elements of incoming gateway messages onto in-memory document objects, with one
 * reader per element group. Each reader walks the direct children of the node it is given and
 * matches each child's Name exactly against a fixed set of tags. It copies the trimmed InnerText,
 * or a converted number, date or flag, into the matching member of its ref argument, and ignores
 * any child with another name. Readers such as ReadScnVsl, ReadContainer, ReadVesselMeasurement
 * and ReadShiftCargo hand child nodes to more specific readers, so one call can fill a nested
 * object graph. A reader returns true when it finishes and false after catching an exception, with
 * the reason left in the shared ErrMsg field. Three readers also draw a reference number from the
 * database when the status passed in is "N".
 */
using System;
using System.Xml;
using System.Windows.Forms;  
using ra.port.DocClass;
using ra.port.eGatewayLib;

namespace ra.port.eGatewayLib.Xml
{
    /// <summary>
    /// Holds no state except ErrMsg. One instance can serve every reader for a whole message, but
    /// all calls on it write their failures to that same field, so ErrMsg always describes the most
    /// recent failure on this instance rather than the current call.
    /// </summary>
    public class ReadXmlUtil
    {

        /// <summary>
        /// Written only in the catch blocks and in the reference-number branches of
        /// ReadSimultaneous, ReadOTL and ReadOtherSer. No reader resets it on success, so after a
        /// true result it can still hold text from an earlier failed call. Callers should rely on
        /// the returned bool and read ErrMsg only after a false result. Caught exceptions produce
        /// text starting with "2003", sometimes followed by a label in parentheses, then the
        /// exception's Message.
        /// </summary>
        public string ErrMsg = "";

        public ReadXmlUtil()
        {

        }

        #region "Read Generic XML"

        /// <summary>
        /// Fills the authentication record and the application header from one element group.
        /// REFNO, SUBMITDATE, ROCNO and USERID are written into both objects with the same value,
        /// while OWNREFNO and ACC_HOLDER go only to the header. Children are visited in document
        /// order, so if a tag appears twice, the later element's text overwrites the earlier one in
        /// both objects.
        /// </summary>
        public bool ReadAuthentication(ref XmlNode parent, ref Authentication auth, ref AppHeader appHdr)
        {
            // Starts false so that any exit from the try block other than the end of the loop
            // reports failure. It becomes true only after every child has been visited.
            bool RET = false;

            try
            {
                // ChildNodes holds only direct children. Deeper elements are reached either
                // through InnerText, which joins the text of all descendants, or through a nested
                // reader call made by one of the cases.
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    // Name is the qualified name, so a prefixed element such as one written as
                    // x:REFNO matches no case below. The switch comparison is case-sensitive, so a
                    // lower-case refno is ignored too. Text, whitespace and comment nodes have
                    // names beginning with "#" and fall through every case untouched.
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "REFNO":
                            auth.refNo = tmpNode.InnerText.Trim();
                            appHdr.refNo = tmpNode.InnerText.Trim();
                            break;
                        case "SUBMITDATE":
                            // Convert.ToDateTime throws FormatException on an empty string.
                            // Skipping an empty SUBMITDATE therefore keeps the parse from failing
                            // the whole read, and leaves both date members with whatever they held
                            // before the call.
                            if (tmpNode.InnerText.Trim() != "")
                            {
                                // The text is parsed under the current culture and rewritten with
                                // a custom pattern: two-digit day, abbreviated month name,
                                // four-digit year, then a 24-hour time. For example, 2:07:09 PM is
                                // stored as 14:07:09. The "/" and ":" in the pattern are the
                                // current culture's date and time separators, not fixed
                                // characters.
                                auth.applyDate = Convert.ToDateTime(tmpNode.InnerText.Trim()).ToString("dd/MMM/yyyy HH:mm:ss");
                                // Parsed again from the same trimmed text, so apply_on always ends
                                // up equal to applyDate.
                                appHdr.apply_on = Convert.ToDateTime(tmpNode.InnerText.Trim()).ToString("dd/MMM/yyyy HH:mm:ss");
                            }
                            break;
                        case "ROCNO":
                            auth.rocNo = tmpNode.InnerText.Trim();
                            appHdr.rocNo = tmpNode.InnerText.Trim();
                            break;
                        case "USERID":
                            auth.userId = tmpNode.InnerText.Trim();
                            appHdr.userId = tmpNode.InnerText.Trim();
                            break;
                        case "OWNREFNO":
                            appHdr.own_refNo = tmpNode.InnerText.Trim();
                            break;
                        case "ACC_HOLDER":
                            appHdr.acc_holder = tmpNode.InnerText.Trim();
                            break;
                    }
                }
                // Reached only when no child raised an exception, including children whose tags
                // matched no case.
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 - " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Same mapping as the three-argument overload, but without a header to fill. OWNREFNO and
        /// ACC_HOLDER have no case here and are ignored. C# picks this overload when the caller
        /// passes only the parent node and the authentication record.
        /// </summary>
        public bool ReadAuthentication(ref XmlNode parent, ref Authentication auth)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "REFNO":
                            auth.refNo = tmpNode.InnerText.Trim();
                            break;
                        case "SUBMITDATE":
                            // An empty SUBMITDATE leaves applyDate unchanged instead of throwing
                            // inside Convert.ToDateTime.
                            if (tmpNode.InnerText.Trim() != "")
                                auth.applyDate = Convert.ToDateTime(tmpNode.InnerText.Trim()).ToString("dd/MMM/yyyy HH:mm:ss");
                            break;
                        case "ROCNO":
                            auth.rocNo = tmpNode.InnerText.Trim();
                            break;
                        case "USERID":
                            auth.userId = tmpNode.InnerText.Trim();
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 - " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Copies the four status tags into the record as raw trimmed text. APPLY is stored as
        /// sent, for example "CHANGE", and is not turned into the one-letter code that
        /// ReadApplication produces. A tag that is absent leaves its member at its previous value.
        /// </summary>
        public bool ReadAppStatus(ref XmlNode parent, ref AppStatus appStatus)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "ASSIGNID":
                            appStatus.assignID = tmpNode.InnerText.Trim();
                            break;
                        case "STATUS":
                            appStatus.status = tmpNode.InnerText.Trim();
                            break;
                        case "REMARK":
                            appStatus.remark = tmpNode.InnerText.Trim();
                            break;
                        case "APPLY":
                            appStatus.apply = tmpNode.InnerText.Trim();

                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 - " + err.Message;
                RET = false;
            }
            return RET;
        }

        /// <summary>
        /// Turns the APPLY text into a one-letter apply_status code: N for NEW, C for CHANGE, X for
        /// CANCEL, S for CHANGE SA. "N" is the value that ReadSimultaneous, ReadOTL and
        /// ReadOtherSer test in their apply_status parameter to decide whether to request a new
        /// reference number. REMARK is copied as plain text.
        /// </summary>
        public bool ReadApplication(ref XmlNode parent, ref AppHeader app)
        {
            bool RET = false;
            
            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "APPLY":
                            // Upper-casing makes the comparison case-insensitive, so "Change Sa"
                            // still maps to S. Only outer spaces are trimmed, so the inner gap
                            // must be exactly one space. Any other value, including an empty
                            // APPLY, matches no case and leaves apply_status as it was rather than
                            // clearing it.
                            switch (tmpNode.InnerText.Trim().ToUpper())
                            {
                                case "NEW":
                                    app.apply_status = "N";
                                    break;
                                case "CHANGE":
                                    app.apply_status = "C";
                                    break;
                                case "CANCEL":
                                    app.apply_status = "X";
                                    break;
                                case "CHANGE SA":
                                    app.apply_status = "S";
                                    break;
                            }
                            break;
                        case "REMARK":
                            app.apply_remark = tmpNode.InnerText.Trim();
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 - " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Reads the sender block into the sender record. SNRF is also copied to the header, read
        /// back from sender.snrf after that member is assigned, so both always hold the same
        /// trimmed text. DATE is kept as the raw string and is not reformatted like the date tags
        /// in other readers.
        /// </summary>
        public bool ReadSenderInfo(ref XmlNode parent, ref SenderInfo sender, ref AppHeader appHdr)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "FROMID":
                            sender.fromID = tmpNode.InnerText.Trim();
                            break;
                        case "TOID":
                            sender.toID = tmpNode.InnerText.Trim();
                            break;
                        case "DOCID":
                            sender.docID = tmpNode.InnerText.Trim();
                            break;
                        case "DATE":
                            sender.sendDate = tmpNode.InnerText.Trim();
                            break;
                        case "SNRF":
                            sender.snrf = tmpNode.InnerText.Trim();
                            // Copying from sender.snrf rather than re-reading the node means a
                            // later change to how sender.snrf is assigned also changes what the
                            // header receives.
                            appHdr.snrf = sender.snrf;
                            break;
                        case "SOURCE":
                            sender.source = tmpNode.InnerText.Trim();
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 - " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Header-free overload of the sender reader: SNRF stays on the sender record only. Every
        /// other tag is handled exactly as in the three-argument version.
        /// </summary>
        public bool ReadSenderInfo(ref XmlNode parent, ref SenderInfo sender)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "FROMID":
                            sender.fromID = tmpNode.InnerText.Trim();
                            break;
                        case "TOID":
                            sender.toID = tmpNode.InnerText.Trim();
                            break;
                        case "DOCID":
                            sender.docID = tmpNode.InnerText.Trim();
                            break;
                        case "DATE":
                            sender.sendDate = tmpNode.InnerText.Trim();
                            break;
                        case "SNRF":
                            sender.snrf = tmpNode.InnerText.Trim();
                            break;
                        case "SOURCE":
                            sender.source = tmpNode.InnerText.Trim();
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 - " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Collects every CARGOITEM child into Info.cargo, creating one new CargoInfo per element
        /// in document order, and ignores all other children. Repeated elements are not merged:
        /// three CARGOITEM elements add three entries. The Add call requires Info.cargo to already
        /// refer to a list; if it were null, the resulting NullReferenceException would be caught
        /// and the method would return false.
        /// </summary>
        public bool ReadCargo(ref XmlNode parent, ref SCNInfo Info)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "CARGOITEM":
                            // A fresh object per element keeps list entries independent, so
                            // filling one item can never change another.
                            CargoInfo cargo = new CargoInfo();
                            // ReadCargoItem catches its own exceptions and its result is not
                            // checked here. A malformed item therefore stops only its own parse,
                            // the partly filled item is still added, and the loop continues with
                            // the next CARGOITEM.
                            ReadCargoItem(ref tmpNode, ref cargo);
                            Info.cargo.Add(cargo);
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 - " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Fills one cargo line. CODE, TYPE, DESC, both owners and DG_CODE are copied as text. The
        /// six discharge and load quantities go through Utility.ConvertStrToDouble and IS_DG
        /// through Utility.ConvertObjToBool, with no empty check first, so blank values are handled
        /// however those helpers handle them. ReadStuff also calls this reader for its CARGO child.
        /// </summary>
        public bool ReadCargoItem(ref XmlNode parent, ref CargoInfo cargo)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "CODE":
                            cargo.s_cargo_code = tmpNode.InnerText.Trim();
                            break;
                        case "TYPE":
                            cargo.s_cargo_type = tmpNode.InnerText.Trim();
                            break;
                        case "DESC":
                            cargo.s_cargo_desc = tmpNode.InnerText.Trim();
                            break;
                        case "DISC_DWT":
                            cargo.d_disc_dwt = Utility.ConvertStrToDouble(tmpNode.InnerText.Trim());
                            break;
                        case "DISC_MWT":
                            cargo.d_disc_mwt = Utility.ConvertStrToDouble(tmpNode.InnerText.Trim());
                            break;
                        case "DISC_45":
                            cargo.d_disc_45 = Utility.ConvertStrToDouble(tmpNode.InnerText.Trim());
                            break;
                        case "LOAD_DWT":
                            cargo.d_load_dwt = Utility.ConvertStrToDouble(tmpNode.InnerText.Trim());
                            break;
                        case "LOAD_MWT":
                            cargo.d_load_mwt = Utility.ConvertStrToDouble(tmpNode.InnerText.Trim());
                            break;
                        case "LOAD_45":
                            cargo.d_load_45 = Utility.ConvertStrToDouble(tmpNode.InnerText.Trim());
                            break;
                        case "LOAD_OWNER":
                            cargo.s_load_owner = tmpNode.InnerText.Trim();
                            break;
                        case "DISC_OWNER":
                            cargo.s_disc_owner = tmpNode.InnerText.Trim();
                            break;
                        case "IS_DG":
                            cargo.b_is_dg = Utility.ConvertObjToBool(tmpNode.InnerText.Trim());
                            break;
                        case "DG_CODE":
                            cargo.s_dg_code = tmpNode.InnerText.Trim();
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 - " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Reads only TYPE and DESC into a CargoInfo. ReadContainer uses it for a container's CARGO
        /// child, so a CODE or quantity tag inside that element is not picked up.
        /// </summary>
        public bool ReadCargoInfo(ref XmlNode parent, ref CargoInfo cargo)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "TYPE":
                            cargo.s_cargo_type = tmpNode.InnerText.Trim();
                            break;
                        case "DESC":
                            cargo.s_cargo_desc = tmpNode.InnerText.Trim();
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 - " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Reads just CODE into a CargoInfo and ignores every other tag under the node, including
        /// TYPE and DESC.
        /// </summary>
        public bool ReadEBCargoItem(ref XmlNode parent, ref CargoInfo cargo)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "CODE":
                            cargo.s_cargo_code = tmpNode.InnerText.Trim();
                            break;    
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 - " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Fills port-operation details and times. Unlike most date readers here, these use a
        /// 12-hour clock with the culture's AM/PM designator: 14:07:09 becomes 02:07:09 followed by
        /// the PM designator. Any reader of these strings has to expect that pattern. Each date tag
        /// is skipped when empty, so an empty ATD leaves atd unchanged.
        /// </summary>
        public bool ReadArrival(ref XmlNode parent, ref PortOprtInfo arri)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "PORT_OP":
                            arri.portOprtCode = tmpNode.InnerText.Trim();
                            break;
                        case "ETA":
                            // The empty check sits in front of each date separately, so an empty
                            // ETA does not stop ETD or the others from being read.
                            if (tmpNode.InnerText.Trim() != "")
                                arri.eta = Convert.ToDateTime(tmpNode.InnerText.Trim()).ToString("dd/MMM/yyyy hh:mm:ss tt");
                            break;
                        case "ETD":
                            if (tmpNode.InnerText.Trim() != "")
                                arri.etd = Convert.ToDateTime(tmpNode.InnerText.Trim()).ToString("dd/MMM/yyyy hh:mm:ss tt");
                            break;
                        case "TUGBOAT":
                            arri.tugboatCode = tmpNode.InnerText.Trim();
                            break;
                        case "BERTH":
                            arri.berthNo = tmpNode.InnerText.Trim();
                            break;                      
                        case "ALS":
                            if (tmpNode.InnerText.Trim() != "")
                                arri.alongside = Convert.ToDateTime(tmpNode.InnerText.Trim()).ToString("dd/MMM/yyyy hh:mm:ss tt");
                            break;
                        case "ATA":
                            if (tmpNode.InnerText.Trim() != "")
                                arri.ata = Convert.ToDateTime(tmpNode.InnerText.Trim()).ToString("dd/MMM/yyyy hh:mm:ss tt");
                            break;
                        case "ATD":
                            if (tmpNode.InnerText.Trim() != "")
                                arri.atd = Convert.ToDateTime(tmpNode.InnerText.Trim()).ToString("dd/MMM/yyyy hh:mm:ss tt");
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 - " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Walks the DISCHARGE and LOADING children, reading each into its own new LoadDiscQty
        /// through ReadDisLoad and then setting a flag on it. Other children are ignored.
        /// </summary>
        public bool ReadConvOrCont(ref XmlNode parent, ref SCNInfo Info)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "DISCHARGE":
                            LoadDiscQty disCont = new LoadDiscQty();
                            ReadDisLoad(ref tmpNode, ref disCont);
                            disCont.isCont = true;
                            break;
                        case "LOADING":
                            LoadDiscQty loadCont = new LoadDiscQty();
                            ReadDisLoad(ref tmpNode, ref loadCont);
                            loadCont.isLoad = true;
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 - " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Reads one type and quantity pair. QTY is converted only when non-empty, so an empty QTY
        /// leaves iQty as it was. A non-empty value goes through Utility.ConvertStrToInt32.
        /// </summary>
        public bool ReadDisLoad(ref XmlNode parent, ref LoadDiscQty disload)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "TYPE":
                            disload.sType = tmpNode.InnerText.Trim();
                            break;
                        case "QTY":
                            if (tmpNode.InnerText.Trim() != "")
                                disload.iQty = Utility.ConvertStrToInt32(tmpNode.InnerText.Trim());
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 - " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Reads the discharge totals. Only the qty member of Info.discDwt and of Info.discMwt is
        /// written, and each only when its text is non-empty. Any unit code those members carry is
        /// left untouched. ReadLoading below has the same shape but targets loadDwt and loadMwt.
        /// </summary>
        public bool ReadDischarge(ref XmlNode parent, ref SCNInfo Info)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "DWT":
                            if (tmpNode.InnerText.Trim() != "")
                                Info.discDwt.qty = Utility.ConvertStrToDouble(tmpNode.InnerText.Trim());
                            break;
                        case "MWT":
                            if (tmpNode.InnerText.Trim() != "")
                                Info.discMwt.qty = Utility.ConvertStrToDouble(tmpNode.InnerText.Trim());
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 - " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Loading counterpart of ReadDischarge. An empty DWT or MWT leaves the previous quantity
        /// in place rather than resetting it.
        /// </summary>
        public bool ReadLoading(ref XmlNode parent, ref SCNInfo Info)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "DWT":
                            if (tmpNode.InnerText.Trim() != "")
                                Info.loadDwt.qty = Utility.ConvertStrToDouble(tmpNode.InnerText.Trim());
                            break;
                        case "MWT":
                            if (tmpNode.InnerText.Trim() != "")
                                Info.loadMwt.qty = Utility.ConvertStrToDouble(tmpNode.InnerText.Trim());
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 - " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Copies the port-of-call and remark tags into the SCN record as plain text, with no
        /// lookup or validation. Tag and member names differ: PORT goes to regPort, ARRIVAL to
        /// arrivalPort, LASTCALL to lastPort and ENTRY to entryPoint.
        /// </summary>
        public bool ReadEntryPoint(ref XmlNode parent, ref SCNInfo entry)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "CUSTOM_STATION":
                            entry.customStation = tmpNode.InnerText.Trim();
                            break;
                        case "ARRIVAL":
                            entry.arrivalPort = tmpNode.InnerText.Trim();
                            break;
                        case "LASTCALL":
                            entry.lastPort = tmpNode.InnerText.Trim();
                            break;
                        case "NEXTCALL":
                            entry.nextPort = tmpNode.InnerText.Trim();
                            break;
                        case "FINALCALL":
                            entry.finalPort = tmpNode.InnerText.Trim();
                            break;
                        case "PORT":
                            entry.regPort = tmpNode.InnerText.Trim();
                            break;
                        case "ENTRY":
                            entry.entryPoint = tmpNode.InnerText.Trim();
                            break;
                        case "LOADREMARK":
                            entry.loadRemark = tmpNode.InnerText.Trim();
                            break;
                        case "DISCREMARK":
                            entry.discRemark = tmpNode.InnerText.Trim();
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 - " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Sends the three vessel sub-blocks to their own readers. VESSEL_INFO fills
        /// ScnInfo.vslInfo, VESSEL_MEASURE fills the measure object nested inside that same
        /// vslInfo, and TUGBOAT_INFO writes straight into ScnInfo. ReadVesselInfo never assigns
        /// vslMeasure, so the two vessel blocks can arrive in either order without one undoing the
        /// other.
        /// </summary>
        public bool ReadScnVsl(ref XmlNode parent, ref SCNInfo ScnInfo)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "VESSEL_INFO":
                            // Passing the member by ref means the nested reader writes directly
                            // into ScnInfo.vslInfo, whether VesselInfo is a class or a struct. Its
                            // result is not checked, so a failure there shows only in ErrMsg.
                            ReadVesselInfo(ref tmpNode, ref ScnInfo.vslInfo);
                            break;
                        case "VESSEL_MEASURE":
                            ReadVesselMeasurement(ref tmpNode, ref ScnInfo.vslInfo.vslMeasure);
                            break;
                        case "TUGBOAT_INFO":
                            ReadTugboatInfo(ref tmpNode, ref ScnInfo);
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 - " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Takes the whole InnerText of the error node as the description. If the node has child
        /// elements, their texts are joined with no separator between them, and only outer spaces
        /// are trimmed.
        /// </summary>
        public bool ReadError(ref XmlNode parent, ref ExceptionErr ex)
        {
            bool RET = false;

            try
            {
                ex.errDescr = parent.InnerText.Trim();

                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 - " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Shared reader for a quantity with a unit, used for container weight, vessel
        /// measurements, stuffed packages, water and food amounts, and service quantities. Only QTY
        /// is guarded against empty text. UNIT and UNIT_DESC are copied even when blank, which
        /// replaces any earlier value with an empty string.
        /// </summary>
        public bool ReadUnit(ref XmlNode parent, ref UnitInfo unitInfo)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "QTY":
                            if (tmpNode.InnerText.Trim() != "")
                                unitInfo.qty = Utility.ConvertStrToDouble(tmpNode.InnerText.Trim());
                            break;
                        case "UNIT":
                            unitInfo.unitCode = tmpNode.InnerText.Trim();
                            break;
                        case "UNIT_DESC":
                            unitInfo.unitDesc = tmpNode.InnerText.Trim();
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 - " + err.Message;
                RET = false;
            }

            return RET;
        }
        #endregion
        #region "ReadXmlUtil"

        /// <summary>
        /// CUSTOM_REGNO fills s_regNo and REF_NO fills s_iid. CUSTOM_REGON is reformatted to the
        /// 24-hour pattern only when non-empty; unparseable text throws, and the method returns
        /// false.
        /// </summary>
        public bool ReadSMKInfo(ref XmlNode parent, ref SMKInfo SMK)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "CUSTOM_REGNO":
                            SMK.s_regNo = tmpNode.InnerText.Trim();
                            break;
                        case "REF_NO":
                            SMK.s_iid = tmpNode.InnerText.Trim();
                            break;
                        case "CUSTOM_REGON":
                            if (tmpNode.InnerText.Trim() != "")
                                SMK.d_regDate = Convert.ToDateTime(tmpNode.InnerText.Trim()).ToString("dd/MMM/yyyy HH:mm:ss");
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 (ReadSMKInfo)- " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Reads a temperature setting into a pre-trip record; ReadContInspect_PC calls it for its
        /// TEMPERATURE child with the same object. Convert.ToInt32 accepts only whole numbers in
        /// the current culture's format: "-18" gives -18, but "4.5" throws FormatException, ends
        /// the read with false and leaves i_tempSetting unchanged.
        /// </summary>
        public bool ReadTemperature(ref XmlNode parent, ref InsPretrip temp)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "QTY":
                            if (tmpNode.InnerText.Trim() != "")
                                temp.i_tempSetting = Convert.ToInt32(tmpNode.InnerText.Trim());
                            break;
                        case "UNIT":
                            temp.s_tempType = tmpNode.InnerText.Trim();
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 (ReadContInspect_PC)- " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Code and description pair: CODE fills s_code and DESC fills d_descr.
        /// </summary>
        public bool ReadPortInfo(ref XmlNode parent, ref PortInfo port)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "CODE":
                            port.s_code = tmpNode.InnerText.Trim();
                            break;
                        case "DESC":
                            port.d_descr = tmpNode.InnerText.Trim();
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 (ReadContInspect_FU)- " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// NO is parsed with Convert.ToInt32. A value above 2147483647 throws OverflowException and
        /// non-numeric text throws FormatException; either one ends the read with false. POSITION,
        /// SHIPSTOW and LOCATION are plain text.
        /// </summary>
        public bool ReadSequence(ref XmlNode parent, ref Sequence seq)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "NO":
                            if (tmpNode.InnerText.Trim() != "")
                                seq.No = Convert.ToInt32(tmpNode.InnerText.Trim());
                            break;
                        case "POSITION":
                            seq.position = tmpNode.InnerText.Trim();
                            break;
                        case "SHIPSTOW":
                            seq.ship_stow = tmpNode.InnerText.Trim();
                            break;
                        case "LOCATION":
                            seq.location = tmpNode.InnerText.Trim();
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 (ReadStuff)- " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Largest reader. Plain tags are copied, while WEIGHT, OPERATOR, CONT_AGENT, SEQUENCE and
        /// CARGO are handed to ReadUnit, ReadPartner, ReadSequence and ReadCargoInfo, which write
        /// into the matching members of Cont through ref arguments. EXPORTER and IMPORTER are read
        /// as plain text and fill only the name of their partner records.
        /// </summary>
        public bool ReadContainer(ref XmlNode parent, ref ContainerInfo Cont)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "NO":
                            Cont.s_contNo = tmpNode.InnerText.Trim();
                            break;
                        case "TYPE":
                            Cont.s_type = tmpNode.InnerText.Trim();
                            break;
                        case "SIZE":
                            Cont.s_size = tmpNode.InnerText.Trim();
                            break;
                        case "SEAL_NO":
                            Cont.s_sealNo = tmpNode.InnerText.Trim();
                            break;
                        case "WEIGHT":
                            // The nested readers catch their own exceptions and their results are
                            // not checked. A bad WEIGHT quantity therefore ends only that
                            // sub-read, and this loop continues with the remaining tags.
                            ReadUnit(ref tmpNode, ref Cont.weight);
                            break;
                        case "TON":
                            // TON is guarded against empty text and writes only Cont.Ton.qty.
                            // HEIGHT and WIDTH below pass their text to the converter as it
                            // stands.
                            if (tmpNode.InnerText.Trim() != "")
                                Cont.Ton.qty = Utility.ConvertStrToDouble(tmpNode.InnerText.Trim());
                            break;
                        case "HEIGHT":
                            Cont.height.qty = Utility.ConvertStrToDouble(tmpNode.InnerText.Trim());
                            break;
                        case "WIDTH":
                            Cont.width.qty = Utility.ConvertStrToDouble(tmpNode.InnerText.Trim());
                            break;
                        case "OPERATOR":
                            ReadPartner(ref tmpNode, ref Cont.boxOperator);
                            break;
                        case "EXPORTER":
                            Cont.exporter.name = tmpNode.InnerText.Trim();
                            break;
                        case "IMPORTER":
                            Cont.importer.name = tmpNode.InnerText.Trim();
                            break;
                        case "CONT_AGENT":
                            ReadPartner(ref tmpNode, ref Cont.containerAgent);
                            break;
                        case "REMARK":
                            Cont.s_remark = tmpNode.InnerText.Trim();
                            break;
                        case "SEQUENCE":
                            ReadSequence(ref tmpNode, ref Cont.sequence);
                            break;
                        case "YARD_LOCATION":
                            Cont.s_YardLoc = tmpNode.InnerText.Trim();
                            break;
                        case "CARGO":
                            ReadCargoInfo(ref tmpNode, ref Cont.cargoInfo);
                            break;
                        case "REQ_TYPE":
                            Cont.s_req_type = tmpNode.InnerText.Trim();
                            break;
                        case "SCN":
                            Cont.s_SCN = tmpNode.InnerText.Trim();
                            break;
                        
                        // REGON is kept as the raw string; unlike the date tags in other readers,
                        // it is not reformatted.
                        case "REGON":
                            Cont.s_RegOn = tmpNode.InnerText.Trim();                                    
                            break;
                        case "REGNO":
                            Cont.s_RegNo = tmpNode.InnerText.Trim();
                            break;
                        case "STATUS":
                            Cont.s_status = tmpNode.InnerText.Trim();
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 (ReadContainer)- " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Adds each STATUS child to cond.Status as a new ContStatus, in document order. REMARK
        /// holds a single value, so if it repeats, only the last one is kept.
        /// </summary>
        public bool ReadContainerCondition(ref XmlNode parent, ref ContCondition cond)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "REMARK":
                            cond.Remark = tmpNode.InnerText.Trim();
                            break;
                        case "STATUS":
                            // A new object per STATUS element keeps list entries distinct: two
                            // STATUS elements give two separate entries, even if their contents
                            // are equal.
                            ContStatus sta = new ContStatus();
                            ReadCondtionStatus(ref tmpNode, ref sta);
                            cond.Status.Add(sta);
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 (ReadContainerCondition)- " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Copies the three condition codes as plain text. An element missing from the STATUS block
        /// leaves that member at whatever a new ContStatus starts with.
        /// </summary>
        public bool ReadCondtionStatus(ref XmlNode parent, ref ContStatus sta)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "VIEW_PART":
                            sta.ViewPart = tmpNode.InnerText.Trim();
                            break;
                        case "PART_CODE":
                            sta.PartCode = tmpNode.InnerText.Trim();
                            break;
                        case "STATUS_CODE":
                            sta.StatusCode = tmpNode.InnerText.Trim();
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 (ReadCondtionStatus)- " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// The two ReadInOutInfo overloads read the same TYPE and DATE tags, one into an
        /// ApplyGatepass and one into a gpStatus. The compiler picks one from the static type of
        /// the second argument. DATE is stored as raw text in both.
        /// </summary>
        public bool ReadInOutInfo(ref XmlNode parent, ref ApplyGatepass GPass)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "TYPE":
                            GPass.s_inOut = tmpNode.InnerText.Trim();
                            break;
                        case "DATE":
                            GPass.s_inOutOn = tmpNode.InnerText.Trim();
                            break;
                        
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 (ReadInOutInfo)- " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// gpStatus overload of the gate in/out reader; its mapping matches the ApplyGatepass
        /// version member for member.
        /// </summary>
        public bool ReadInOutInfo(ref XmlNode parent, ref gpStatus GPass)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "TYPE":
                            GPass.s_inOut = tmpNode.InnerText.Trim();
                            break;
                        case "DATE":
                            GPass.s_inOutOn = tmpNode.InnerText.Trim();
                            break;

                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 (ReadInOutInfo)- " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Generic party reader, used for a vessel's conference, consortium and ship line and for a
        /// container's operator and agent. AUTHCODE fills customCode. Only ADD1 to ADD4 are mapped,
        /// so any further address element is ignored.
        /// </summary>
        public bool ReadPartner(ref XmlNode parent, ref Partner partner)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "TYPE":
                            partner.sType = tmpNode.InnerText.Trim();
                            break;
                        case "CODE":
                            partner.code = tmpNode.InnerText.Trim();
                            break;
                        case "NAME":
                            partner.name = tmpNode.InnerText.Trim();
                            break;
                        case "ADD1":
                            partner.addr1 = tmpNode.InnerText.Trim();
                            break;
                        case "ADD2":
                            partner.addr2 = tmpNode.InnerText.Trim();
                            break;
                        case "ADD3":
                            partner.addr3 = tmpNode.InnerText.Trim();
                            break;
                        case "ADD4":
                            partner.addr4 = tmpNode.InnerText.Trim();
                            break;
                        case "TEL":
                            partner.tel = tmpNode.InnerText.Trim();
                            break;
                        case "FAX":
                            partner.fax = tmpNode.InnerText.Trim();
                            break;
                        case "AUTHCODE":
                            partner.customCode = tmpNode.InnerText.Trim();
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 - " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Haulier details are copied as plain text; no tag is converted, so this reader can fail
        /// only if reading the nodes themselves throws.
        /// </summary>
        public bool ReadHaulier(ref XmlNode parent, ref HaulierInfo haulier)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "CODE":
                            haulier.Code = tmpNode.InnerText.Trim();
                            break;
                        case "NAME":
                            haulier.Name = tmpNode.InnerText.Trim();
                            break;
                        case "TRAILER_1":
                            haulier.Trailer_1 = tmpNode.InnerText.Trim();
                            break;
                        case "TRAILER_2":
                            haulier.Trailer_2 = tmpNode.InnerText.Trim();
                            break;
                        case "DRIVER":
                            haulier.Driver = tmpNode.InnerText.Trim();
                            break;
                        case "DRIVER_IC":
                            haulier.DriverIC = tmpNode.InnerText.Trim();
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 (ReadHaulier)- " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Applicant details are copied as plain text. An absent tag leaves the member as it was,
        /// which matters if the same object is reused across messages.
        /// </summary>
        public bool ReadApplicant(ref XmlNode parent, ref ApplicantInfo applicant)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "COMPANY":
                            applicant.company = tmpNode.InnerText.Trim();
                            break;
                        case "NAME":
                            applicant.name = tmpNode.InnerText.Trim();
                            break;
                        case "IC":
                            applicant.ic = tmpNode.InnerText.Trim();
                            break;
                        case "PHONE":
                            applicant.phone = tmpNode.InnerText.Trim();
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 (ReadApplicant)- " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// REG_DATE is reformatted only when non-empty. YEAR_BUILD goes through
        /// Utility.ConvertStrToInt16, which decides how blanks are treated. CONFERENCE, CONSORTIUM
        /// and SHIP_LINE are nested party blocks, each passed to ReadPartner. ReadScnVsl calls this
        /// reader for VESSEL_INFO.
        /// </summary>
        public bool ReadVesselInfo(ref XmlNode parent, ref VesselInfo vslInfo)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "VESSEL_ID":
                            vslInfo.vslID = tmpNode.InnerText.Trim();
                            break;
                        case "VESSEL_NAME":
                            vslInfo.vslName = tmpNode.InnerText.Trim();
                            break;
                        case "VESSEL_TYPE":
                            vslInfo.vslType = tmpNode.InnerText.Trim();
                            break;
                        case "CALL_SIGN":
                            vslInfo.callSign = tmpNode.InnerText.Trim();
                            break;
                        case "SHIP_CLASS":
                            vslInfo.shipClass = tmpNode.InnerText.Trim();
                            break;
                        case "SHIP_TYPE":
                            vslInfo.shipType = tmpNode.InnerText.Trim();
                            break;
                        case "SHIP_SUB_TYPE":
                            vslInfo.shipSubType = tmpNode.InnerText.Trim();
                            break;
                        case "REG_DATE":
                            if (tmpNode.InnerText.Trim() != "")
                                vslInfo.regDate = Convert.ToDateTime(tmpNode.InnerText.Trim()).ToString("dd/MMM/yyyy HH:mm:ss");
                            break;
                        case "REG_PORT":
                            vslInfo.regPort = tmpNode.InnerText.Trim();
                            break;
                        case "NATIONALITY":
                            vslInfo.nationality = tmpNode.InnerText.Trim();
                            break;
                        case "YEAR_BUILD":
                            vslInfo.yearBuild = Utility.ConvertStrToInt16(tmpNode.InnerText.Trim());
                            break;
                        case "SHIP_FLAG":
                            vslInfo.shipFlag = tmpNode.InnerText.Trim();
                            break;
                        case "CONFERENCE":
                            // Each party block fills its own member, so an unmatched tag inside
                            // CONFERENCE cannot leak into consortium or shipLine.
                            ReadPartner(ref tmpNode, ref vslInfo.conference);
                            break;
                        case "CONSORTIUM":
                            ReadPartner(ref tmpNode, ref vslInfo.consortium);
                            break;
                        case "SHIP_LINE":
                            ReadPartner(ref tmpNode, ref vslInfo.shipLine);
                            break;
                        case "VOYNO":
                            vslInfo.voyageNo = tmpNode.InnerText.Trim();
                            break;
                        case "CONVEYANCE_TYPE":
                            vslInfo.conveyance_type = tmpNode.InnerText.Trim();
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 - " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Each measurement tag is a quantity-with-unit block, so every case goes to ReadUnit. Tag
        /// and member names differ for DISPLAY, which fills dispWeight, and AFTER_DRAFT, which
        /// fills afterBerthDraft. A failure in one measurement does not stop the others.
        /// </summary>
        public bool ReadVesselMeasurement(ref XmlNode parent, ref VesselMeasure vslMeasure)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "GRT":
                            ReadUnit(ref tmpNode, ref vslMeasure.grt);
                            break;
                        case "NRT":
                            ReadUnit(ref tmpNode, ref vslMeasure.nrt);
                            break;
                        case "LOA":
                            ReadUnit(ref tmpNode, ref vslMeasure.loa);
                            break;
                        case "DWT":
                            ReadUnit(ref tmpNode, ref vslMeasure.dwt);
                            break;
                        case "DISPLAY":
                            ReadUnit(ref tmpNode, ref vslMeasure.dispWeight);
                            break;
                        case "BEAM":
                            ReadUnit(ref tmpNode, ref vslMeasure.beam);
                            break;
                        case "STD_DRAFT":
                            ReadUnit(ref tmpNode, ref vslMeasure.stdDraft);
                            break;
                        case "CAPACITY":
                            ReadUnit(ref tmpNode, ref vslMeasure.capacity);
                            break;
                        case "BERTH_DRAFT":
                            ReadUnit(ref tmpNode, ref vslMeasure.berthDraft);
                            break;
                        case "AFTER_DRAFT":
                            ReadUnit(ref tmpNode, ref vslMeasure.afterBerthDraft);
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 - " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Stores up to three tugboat codes as plain text in the SCN record. Only TUGBOAT1 to
        /// TUGBOAT3 are mapped, so a fourth tugboat element is ignored.
        /// </summary>
        public bool ReadTugboatInfo(ref XmlNode parent, ref SCNInfo scnInfo)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "TUGBOAT1":
                            scnInfo.tugboat1 = tmpNode.InnerText.Trim();
                            break;
                        case "TUGBOAT2":
                            scnInfo.tugboat2 = tmpNode.InnerText.Trim();
                            break;
                        case "TUGBOAT3":
                            scnInfo.tugboat3 = tmpNode.InnerText.Trim();
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 - " + err.Message;
                RET = false;
            }

            return RET;
        }
        #endregion
        #region "Container Inspection"
        /// <summary>
        /// Inspection request readers follow, one per request kind, each with a REASON tag. Here
        /// CARGO_OWNER and REASON are copied as text into an InsOpen.
        /// </summary>
        public bool ReadContInspect_CI(ref XmlNode parent, ref InsOpen CI)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "CARGO_OWNER":
                            CI.s_Cargo_Owner = tmpNode.InnerText.Trim();
                            break;
                        case "REASON":
                            CI.Reason = tmpNode.InnerText.Trim();
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 (ReadContInspect_CI)- " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Fills a pre-trip request. FR_DATE and TO_DATE are reformatted to the 24-hour pattern
        /// when non-empty, and the order of the two dates is not checked. HAULIER is a plain string
        /// here, not a nested haulier block.
        /// </summary>
        public bool ReadContInspect_PC(ref XmlNode parent, ref InsPretrip PC)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "FR_DATE":
                            if (tmpNode.InnerText.Trim() != "")
                                PC.s_requestFrDate = Convert.ToDateTime(tmpNode.InnerText.Trim()).ToString("dd/MMM/yyyy HH:mm:ss");
                            break;
                        case "TO_DATE":
                            if (tmpNode.InnerText.Trim() != "")
                                PC.s_requestToDate = Convert.ToDateTime(tmpNode.InnerText.Trim()).ToString("dd/MMM/yyyy HH:mm:ss");
                            break;
                        case "TEMPERATURE":
                            // The same PC object is passed on, so QTY and UNIT inside TEMPERATURE
                            // land in PC.i_tempSetting and PC.s_tempType.
                            ReadTemperature(ref tmpNode, ref PC);
                            break;
                        case "HAULIER":
                            PC.Haulier = tmpNode.InnerText.Trim();
                            break;
                        case "REASON":
                            PC.Reason = tmpNode.InnerText.Trim();
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 (ReadContInspect_PC)- " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Fumigation request: FUMIGATE_ON is reformatted when non-empty, REFNO goes to
        /// s_Fumigate_refNo, and the party and place tags are plain text.
        /// </summary>
        public bool ReadContInspect_FU(ref XmlNode parent, ref InsFumigation FU)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "REQUEST_BY":
                            FU.s_Requested_By = tmpNode.InnerText.Trim();
                            break;
                        case "CARGO_OWNER":
                            FU.s_Cargo_Owner = tmpNode.InnerText.Trim();
                            break;
                        case "FUMIGATE_BY":
                            FU.s_Fumigated_By = tmpNode.InnerText.Trim();
                            break;
                        case "FUMIGATE_ON":
                            if (tmpNode.InnerText.Trim() != "")
                                FU.s_Fumigate_On = Convert.ToDateTime(tmpNode.InnerText.Trim()).ToString("dd/MMM/yyyy HH:mm:ss");
                            break;
                        case "FUMIGATE_AT":
                            FU.s_Fumigate_At = tmpNode.InnerText.Trim();
                            break;
                        case "REFNO":
                            FU.s_Fumigate_refNo = tmpNode.InnerText.Trim();
                            break;
                        case "REASON":
                            FU.Reason = tmpNode.InnerText.Trim();
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 (ReadContInspect_FU)- " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Yard transfer request: the source and destination yard codes are copied as text, with no
        /// check that they differ.
        /// </summary>
        public bool ReadContInspect_TC(ref XmlNode parent, ref InsTransfer TC)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "FR_YARD":
                            TC.s_frYard = tmpNode.InnerText.Trim();
                            break;
                        case "TO_YARD":
                            TC.s_toYard = tmpNode.InnerText.Trim();
                            break;
                        case "REASON":
                            TC.Reason = tmpNode.InnerText.Trim();
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 (ReadContInspect_TC)- " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// EXPORT fills only the s_code of WM.Export. Any other part of that record is left as it
        /// was.
        /// </summary>
        public bool ReadContInspect_WM(ref XmlNode parent, ref InsWeight WM)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "EXPORT":
                            WM.Export.s_code = tmpNode.InnerText.Trim();
                            break;
                        case "REASON":
                            WM.Reason = tmpNode.InnerText.Trim();
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 (ReadContInspect_FU)- " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Reads a cargo shift. CARGO_TYPE is written into the nested cargoInfo, DATE is
        /// reformatted, and QTY is converted when non-empty. Each MACHINE child becomes a new
        /// MachineInfo appended to machineLst in document order, so two MACHINE elements add two
        /// entries.
        /// </summary>
        public bool ReadShiftCargo(ref XmlNode parent, ref ShiftCargo SCargo)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "CARGO_TYPE":
                            SCargo.cargoInfo.s_cargo_type = tmpNode.InnerText.Trim();
                            break;
                        case "DATE":
                            if (tmpNode.InnerText.Trim() != "")
                                SCargo.s_shiftDate = Convert.ToDateTime(tmpNode.InnerText.Trim()).ToString("dd/MMM/yyyy HH:mm:ss");
                            break;
                        case "QTY":
                            if (tmpNode.InnerText.Trim() != "")
                                SCargo.d_shiftQty = Utility.ConvertStrToDouble(tmpNode.InnerText.Trim());
                            break;
                        case "DECK":
                            SCargo.s_deck = tmpNode.InnerText.Trim();
                            break;
                        case "CATEGORY":
                            SCargo.s_shiftCat = tmpNode.InnerText.Trim();
                            break;
                        case "MACHINE":
                            MachineInfo mach = new MachineInfo();
                            // ReadMachinery catches its own exceptions, so a bad machine date
                            // leaves that entry partly filled but still added.
                            ReadMachinery(ref tmpNode, ref mach);
                            SCargo.machineLst.Add(mach);
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 (ReadShiftCargo)- " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Reads a gang request. REQUIRED_ON is reformatted when non-empty. NO_OF_GANG uses
        /// Convert.ToInt32, so "2" gives 2, but "2.0" throws and ends the read with false. DELETED
        /// is kept as text, not as a flag.
        /// </summary>
        public bool ReadGang(ref XmlNode parent, ref GangInfo Gang)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "TYPE":
                            Gang.s_Type = tmpNode.InnerText.Trim();
                            break;
                        case "COMPANY":
                            Gang.s_Company = tmpNode.InnerText.Trim();
                            break;
                        case "REQUIRED_ON":
                            if (tmpNode.InnerText.Trim() != "")
                                Gang.s_RequiredOn = Convert.ToDateTime(tmpNode.InnerText.Trim()).ToString("dd/MMM/yyyy HH:mm:ss");
                            break;
                        case "SHIFT":
                            Gang.s_Shift = tmpNode.InnerText.Trim();
                            break;
                        case "NO_OF_GANG":
                            if (tmpNode.InnerText.Trim() != "")
                                Gang.i_RequiredNo = Convert.ToInt32(tmpNode.InnerText.Trim());
                            break;
                        case "REMARK":
                            Gang.s_Remark = tmpNode.InnerText.Trim();
                            break;
                        case "DELETED":
                            Gang.s_deleted = tmpNode.InnerText.Trim();
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 (ReadGang)- " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Water request; it has the same shape as ReadFood. REQUIRED is a quantity-with-unit block
        /// read into requiredAmt by ReadUnit, and REQUIRED_ON is reformatted only when present.
        /// </summary>
        public bool ReadWater(ref XmlNode parent, ref WaterInfo Water)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "TYPE":
                            Water.s_Type = tmpNode.InnerText.Trim();
                            break;
                        case "REQUIRED_ON":
                            if (tmpNode.InnerText.Trim() != "")
                                Water.s_RequiredOn = Convert.ToDateTime(tmpNode.InnerText.Trim()).ToString("dd/MMM/yyyy HH:mm:ss");
                            break;
                        case "SHIFT":
                            Water.s_Shift = tmpNode.InnerText.Trim();
                            break;
                        case "REQUIRED":
                            ReadUnit(ref tmpNode, ref Water.requiredAmt);
                            break;
                        case "REMARK":
                            Water.s_Remark = tmpNode.InnerText.Trim();
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 (ReadWater)- " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Reads one machine line, called once per MACHINE element by ReadShiftCargo. USED_FR and
        /// USED_TO are reformatted when non-empty, and REQUIRED_NO is a whole number parsed with
        /// Convert.ToInt32 into s_Required.
        /// </summary>
        public bool ReadMachinery(ref XmlNode parent, ref MachineInfo Machinery)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "TYPE":
                            Machinery.s_Type = tmpNode.InnerText.Trim();
                            break;
                        case "EQUIPMENT":
                            Machinery.s_Equipment = tmpNode.InnerText.Trim();
                            break;
                        case "USED_FR":
                            if (tmpNode.InnerText.Trim() != "")
                                Machinery.s_UseFromDateTime = Convert.ToDateTime(tmpNode.InnerText.Trim()).ToString("dd/MMM/yyyy HH:mm:ss");
                            break;
                        case "USED_TO":
                            if (tmpNode.InnerText.Trim() != "")
                                Machinery.s_UseToDateTime = Convert.ToDateTime(tmpNode.InnerText.Trim()).ToString("dd/MMM/yyyy HH:mm:ss");
                            break;
                        case "REQUIRED_NO":
                            if (tmpNode.InnerText.Trim() != "")
                                Machinery.s_Required = Convert.ToInt32(tmpNode.InnerText.Trim());
                            break;
                        case "LOCATION":
                            Machinery.s_Location = tmpNode.InnerText.Trim();
                            break;
                        case "REMARK":
                            Machinery.s_Remark = tmpNode.InnerText.Trim();
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 (ReadWater)- " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Each count is parsed only when non-empty. TOTAL is stored as sent, not computed from the
        /// size counts: CON_20 of 2, CON_40 of 3 and TOTAL of 4 are kept exactly as given.
        /// </summary>
        public bool ReadCrane(ref XmlNode parent, ref CraneInfo crane)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);
                    switch (strTmpName)
                    {
                        case "ITEMNO":
                            if (tmpNode.InnerText.Trim() != "")
                                crane.ItemNo = Convert.ToInt32(tmpNode.InnerText.Trim());
                            break;
                        case "BAY":
                            crane.bay = tmpNode.InnerText.Trim();
                            break;
                        case "TYPE":
                            crane.type = tmpNode.InnerText.Trim();
                            break;
                        case "CON_20":
                            if (tmpNode.InnerText.Trim() != "")
                                crane.con_20 = Convert.ToInt32(tmpNode.InnerText.Trim());                           
                            break;
                        case "CON_40":
                            if (tmpNode.InnerText.Trim() != "")
                                crane.con_40 = Convert.ToInt32(tmpNode.InnerText.Trim());
                            break;
                        case "CON_45":
                            if (tmpNode.InnerText.Trim() != "")
                                crane.con_45 = Convert.ToInt32(tmpNode.InnerText.Trim());
                            break;
                        case "TOTAL":
                            if (tmpNode.InnerText.Trim() != "")
                                crane.cont_total = Convert.ToInt32(tmpNode.InnerText.Trim());
                            break;
                        case "REMARK":
                            crane.cont_remark = tmpNode.InnerText.Trim();
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 (ReadCrane)- " + err.Message;
                RET = false;
            }

            return RET;
        }

        public bool ReadStuff(ref XmlNode parent, ref StuffInfo stuff)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "ITEM":
                            if (tmpNode.InnerText.Trim() != "")
                                stuff.ItemNo = Convert.ToInt32(tmpNode.InnerText.Trim());
                            break;
                        case "MARK":
                            stuff.Mark = tmpNode.InnerText.Trim();
                            break;
                        case "LOT_PKG":
                            stuff.Lot_pkg = tmpNode.InnerText.Trim();
                            break;
                        case "TON":
                            if (tmpNode.InnerText.Trim() != "")
                                stuff.Ton = Convert.ToDouble(tmpNode.InnerText.Trim());
                            break;
                        case "M3":
                            if (tmpNode.InnerText.Trim() != "")
                                stuff.M3 = Convert.ToDouble(tmpNode.InnerText.Trim());
                            break;
                        case "PACKAGE":
                            ReadUnit(ref tmpNode, ref stuff.Package);
                            break;
                        case "CARGO":
                            // The CARGO child fills stuff.cargo in place; unlike ReadCargo,
                            // nothing is added to a list here.
                            ReadCargoItem(ref tmpNode, ref stuff.cargo);
                            break;
                        case "IED_NO":
                            stuff.IED_NO = tmpNode.InnerText.Trim();
                            break;
                        case "PL_NO":
                            stuff.PL_NO = tmpNode.InnerText.Trim();
                            break;
                        case "CONT_NO":
                            stuff.cont_no = tmpNode.InnerText.Trim();
                            break;
                        case "CONT_SIZE":
                            stuff.cont_size = tmpNode.InnerText.Trim();
                            break;
                        case "CONT_REMARK":
                            stuff.cont_remark = tmpNode.InnerText.Trim();
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 (ReadStuff)- " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Food request; its mapping matches ReadWater tag for tag. REQUIRED goes to ReadUnit, and
        /// the other tags are copied or reformatted in the same way.
        /// </summary>
        public bool ReadFood(ref XmlNode parent, ref FoodInfo Food)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "TYPE":
                            Food.s_Type = tmpNode.InnerText.Trim();
                            break;
                        case "REQUIRED_ON":
                            if (tmpNode.InnerText.Trim() != "")
                                Food.s_RequiredOn = Convert.ToDateTime(tmpNode.InnerText.Trim()).ToString("dd/MMM/yyyy HH:mm:ss");
                            break;
                        case "SHIFT":
                            Food.s_Shift = tmpNode.InnerText.Trim();
                            break;
                        case "REQUIRED":
                            ReadUnit(ref tmpNode, ref Food.requiredAmt);
                            break;
                        case "REMARK":
                            Food.s_Remark = tmpNode.InnerText.Trim();
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 (ReadFood)- " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Reads a berth shift. Move distances and start and end marks go through
        /// Utility.ConvertStrToInt32 without an empty check, while berth codes and REMARK are plain
        /// text. OLD_ tags fill the Curr members and NEW_ tags the New members.
        /// </summary>
        public bool ReadShiftVsl(ref XmlNode parent, ref ShiftingVslInfo SV)
        {
            bool RET = false;

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "MOVE_AHEAD":
                            SV.Ahead = Utility.ConvertStrToInt32(tmpNode.InnerText.Trim());
                            break;
                        case "MOVE_ASTERN":
                            SV.Astern = Utility.ConvertStrToInt32(tmpNode.InnerText.Trim());
                            break;
                        case "OLD_BERTH":
                            SV.CurrBerth = tmpNode.InnerText.Trim();
                            break;
                        case "OLD_START_MARK":
                            SV.CurrStartMark = Utility.ConvertStrToInt32(tmpNode.InnerText.Trim());
                            break;
                        case "OLD_END_MARK":
                            SV.CurrEndMark = Utility.ConvertStrToInt32(tmpNode.InnerText.Trim());
                            break;
                        case "NEW_BERTH":
                            SV.NewBerth = tmpNode.InnerText.Trim();
                            break;
                        case "NEW_START_MARK":
                            SV.NewStartMark = Utility.ConvertStrToInt32(tmpNode.InnerText.Trim());
                            break;
                        case "NEW_END_MARK":
                            SV.NewEndMark = Utility.ConvertStrToInt32(tmpNode.InnerText.Trim());
                            break;
                        case "REMARK":
                            SV.Remark = tmpNode.InnerText.Trim();
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 (ReadShiftVsl)- " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Reads a simultaneous-operation request. apply_status decides where the SDL number comes
        /// from: for "N", a fresh number is requested from the database with the "SDL" series and
        /// the element's own text is ignored. For any other status, the text sent in SDL_NO is
        /// kept. No number is requested unless an SDL_NO element is present.
        /// </summary>
        public bool ReadSimultaneous(ref XmlNode parent, ref SimultaneousInfo St, string apply_status)
        {
            bool RET = false;
            // Created on every call, though only the SDL_NO branch uses it.
            LCBSqlMethod sql = new LCBSqlMethod();

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "TYPE":
                            // TYPE is stored as a flag through Utility.ConvertObjToBool, not as
                            // the code text, and CHEMICAL is handled the same way.
                            St.b_opt_type = Utility.ConvertObjToBool(tmpNode.InnerText.Trim());
                            break;
                        case "REQUESTED_ON":
                            if (tmpNode.InnerText.Trim() != "")
                                St.s_RequiredOn = Utility.ConvertStrToDateTime(tmpNode.InnerText.Trim()).ToString("dd/MMM/yyyy HH:mm:ss");
                            break;
                        case "REQUESTED_BY":
                            St.s_RequestedBy = tmpNode.InnerText.Trim();
                            break;
                        case "VOLUME":
                            St.d_volume = Utility.Conv2Double(tmpNode.InnerText.Trim());
                            break;
                        case "CHEMICAL":
                            St.chemical = Utility.ConvertObjToBool(tmpNode.InnerText.Trim());
                            break;
                        case "CARGO_TYPE":
                            St.s_cargo_type = tmpNode.InnerText.Trim();
                            break;
                        case "SDL_NO":
                            if (apply_status == "N")
                            {
                                // The ref argument lets GetLCBRefNo place the new number straight
                                // into St.s_sdl_no. On failure its error text replaces ErrMsg
                                // without the "2003" prefix, and false is returned at once. Tags
                                // after SDL_NO are then left unread, while those before it stay
                                // set.
                                if (sql.GetLCBRefNo(ref St.s_sdl_no, "SDL") == false)
                                {
                                    ErrMsg = sql.errMsg;
                                    return RET;
                                }
                            }
                            else
                                St.s_sdl_no = tmpNode.InnerText.Trim();
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 (ReadSimultaneous)- " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// OTL request, following the same number rule as ReadSimultaneous, but keyed by OTL_NO and
        /// the "OTL" series. VOLUME goes through Utility.Conv2Double, and REQUESTED_ON is
        /// reformatted when non-empty.
        /// </summary>
        public bool ReadOTL(ref XmlNode parent, ref OpenTL Ot, string apply_status)
        {
            bool RET = false;
            LCBSqlMethod sql = new LCBSqlMethod();

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "REQUESTED_ON":
                            if (tmpNode.InnerText.Trim() != "")
                                Ot.ReqDate = Utility.ConvertStrToDateTime(tmpNode.InnerText.Trim()).ToString("dd/MMM/yyyy HH:mm:ss");
                            break;
                        case "REQUESTED_BY":
                            Ot.ReqBy = tmpNode.InnerText.Trim();
                            break;
                        case "VOLUME":
                            Ot.Volume = Utility.Conv2Double(tmpNode.InnerText.Trim());
                            break;
                        case "CARGO_TYPE":
                            Ot.CargoType = tmpNode.InnerText.Trim();
                            break;
                        case "OTL_NO":
                            if (apply_status == "N")
                            {
                                // With status "N", the number comes from the database and the
                                // OTL_NO text is discarded. A failed lookup returns false straight
                                // away with the database message in ErrMsg.
                                if (sql.GetLCBRefNo(ref Ot.OTL, "OTL") == false)
                                {
                                    ErrMsg = sql.errMsg;
                                    return RET;
                                }
                            }
                            else
                                Ot.OTL = tmpNode.InnerText.Trim();
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 (ReadOTL)- " + err.Message;
                RET = false;
            }

            return RET;
        }

        /// <summary>
        /// Other-service request. REQ_DATE is reformatted, while START_TIME and END_TIME are kept
        /// as raw text. QUANTITY is a quantity-with-unit block. PPS_NO follows the new-or-existing
        /// number rule with the "PPS" series.
        /// </summary>
        public bool ReadOtherSer(ref XmlNode parent, ref OtherSer OSer, string apply_status)
        {
            bool RET = false;
            LCBSqlMethod sql = new LCBSqlMethod();

            try
            {
                XmlNodeList tmpNodes = parent.ChildNodes;

                for (int i = 0; i < tmpNodes.Count; i++)
                {
                    string strTmpName = tmpNodes.Item(i).Name.Trim();
                    XmlNode tmpNode = tmpNodes.Item(i);

                    switch (strTmpName)
                    {
                        case "TYPE":
                            OSer.ServiceType = tmpNode.InnerText.Trim();
                            break;
                        case "REQ_DATE":
                            if (tmpNode.InnerText.Trim() != "")
                                OSer.ReqDate = Utility.ConvertStrToDateTime(tmpNode.InnerText.Trim()).ToString("dd/MMM/yyyy HH:mm:ss");
                            break;
                        case "START_TIME":
                            OSer.StartTime = tmpNode.InnerText.Trim();
                            break;
                        case "END_TIME":
                            OSer.EndTime = tmpNode.InnerText.Trim();
                            break;
                        case "REQ_BY":
                            OSer.ReqBy = tmpNode.InnerText.Trim();
                            break;
                        case "QUANTITY":
                            ReadUnit(ref tmpNode, ref OSer.Quantity);
                            break;
                        case "REMARK":
                            OSer.ServiceRemark = tmpNode.InnerText.Trim();
                            break;
                        case "LOCATION":
                            OSer.Location = tmpNode.InnerText.Trim();
                            break;
                        case "PPS_NO":
                            if (apply_status == "N")
                            {
                                // As in the other two number branches, a fetch failure stops the
                                // loop early, so tags that come after PPS_NO in the document stay
                                // unread.
                                if (sql.GetLCBRefNo(ref OSer.PPS, "PPS") == false)
                                {
                                    ErrMsg = sql.errMsg;
                                    return RET;
                                }
                            }
                            else
                                OSer.PPS = tmpNode.InnerText.Trim();
                            break;
                    }
                }
                RET = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 (ReadOtherSer)- " + err.Message;
                RET = false;
            }

            return RET;
        }
        #endregion
    }
}
