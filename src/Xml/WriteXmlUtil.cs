/*
 * Turns the DocClass request objects into XML under a parent element the caller supplies, growing
 * the caller's XmlDocument in place and reporting back only a success flag and an error text. At
 * the bottom, AddTagValue makes one leaf element holding text and SetMeasureInfo makes a QTY/UNIT
 * pair. The mid-level Set methods each build one named block and attach it once it is complete.
 * The top-level methods for whole applications write header leaves straight into the parent and
 * then call the block builders, so child order in the output is exactly the order of these calls.
 * Each public Set method catches its own exceptions, overwrites ErrMsg and returns false.
 */
using ra.port.DocClass;
using System;
using System.Xml;
namespace ra.port.eGatewayLib.Xml
{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of documents, and every method works
    /// only through its arguments. The ref on doc and parentNode is never used to reassign them, so
    /// callers see their own objects extended rather than replaced.
    /// </summary>
    public class WriteXmlUtil
    {
        #region "Constructor/Dectructor"
        /// <summary>
        /// Nothing to initialise, since the class keeps no state between calls.
        /// </summary>
        public WriteXmlUtil()
        {
        }
        #endregion

        #region "SENDER_INFO"
        /// <summary>
        /// Builds SENDER_INFO with FROMID, TOID, DOCID, DATE and SNRF and attaches it to parentNode
        /// only after all five leaves exist, so a failure part way leaves parentNode untouched. On
        /// failure the message combines the exception's Source and Message on two lines and
        /// replaces any earlier ErrMsg text.
        /// </summary>
        public bool SetSenderInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref ra.port.DocClass.SenderInfo senderInfo, ref string ErrMsg)
        {
            // Starts false and is set true only after the append, so any exception thrown earlier
            // makes the method return false.
            bool flag = false;
            try
            {
                // Created through doc so that it can be appended to parentNode; if parentNode
                // belongs to a different XmlDocument, AppendChild throws ArgumentException, which
                // the catch below turns into ErrMsg.
                XmlElement element = doc.CreateElement("SENDER_INFO");
                // Each AddTagValue call appends to element in turn, so the order of tags in the
                // output is the order of the calls here.
                this.AddTagValue(ref element, ref doc, "FROMID", senderInfo.fromID);
                this.AddTagValue(ref element, ref doc, "TOID", senderInfo.toID);
                this.AddTagValue(ref element, ref doc, "DOCID", senderInfo.docID);
                this.AddTagValue(ref element, ref doc, "DATE", senderInfo.sendDate);
                this.AddTagValue(ref element, ref doc, "SNRF", senderInfo.snrf);
                // Attaching last means the block lands after any children parentNode already has,
                // and only once it is complete.
                parentNode.AppendChild(element);
                flag = true;
            }
            catch (Exception exception)
            {
                // Source normally names the application or assembly where the error arose, and a
                // newline separates it from the message.
                ErrMsg = "Error catch at SetSenderInfo() -> " + exception.Source + "\n" + exception.Message;
            }
            return flag;
        }
        #endregion
        #region "AUTHENTICATION"
        /// <summary>
        /// Same pattern as SetSenderInfo for the AUTHENTICATION block. The tag names do not follow
        /// the field names (applyDate is written as SUBMITDATE, own_refNo as OWNREFNO), so renaming
        /// either side must keep this mapping.
        /// </summary>
        public bool SetAuthentication(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref ra.port.DocClass.Authentication authInfo, ref string ErrMsg)
        {
            bool flag = false;
            try
            {
                XmlElement element = doc.CreateElement("AUTHENTICATION");
                this.AddTagValue(ref element, ref doc, "REFNO", authInfo.refNo);
                this.AddTagValue(ref element, ref doc, "SUBMITDATE", authInfo.applyDate);
                this.AddTagValue(ref element, ref doc, "ROCNO", authInfo.rocNo);
                this.AddTagValue(ref element, ref doc, "USERID", authInfo.userId);
                this.AddTagValue(ref element, ref doc, "OWNREFNO", authInfo.own_refNo);
                parentNode.AppendChild(element);
                flag = true;
            }
            catch (Exception exception)
            {
                ErrMsg = "Error catch at SetAuthentication() -> " + exception.Source + "\n" + exception.Message;
            }
            return flag;
        }
        #endregion
        #region "APPSTATUS"
        /// <summary>
        /// Writes APPSTATUS with APPLY, ASSIGNID, STATUS and REMARK. AddTagValue takes strings
        /// only, so every field used here must already be text.
        /// </summary>
        public bool SetStatus(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref ra.port.DocClass.AppStatus statusInfo, ref string ErrMsg)
        {
            bool flag = false;
            try
            {
                XmlElement element = doc.CreateElement("APPSTATUS");
                this.AddTagValue(ref element, ref doc, "APPLY", statusInfo.apply);
                this.AddTagValue(ref element, ref doc, "ASSIGNID", statusInfo.assignID);
                this.AddTagValue(ref element, ref doc, "STATUS", statusInfo.status);
                this.AddTagValue(ref element, ref doc, "REMARK", statusInfo.remark);
                parentNode.AppendChild(element);
                flag = true;
            }
            catch (Exception exception)
            {
                ErrMsg = "Error catch at SetStatus() -> " + exception.Source + "\n" + exception.Message;
            }
            return flag;
        }
        #endregion
        #region "SCN_VESSEL"
        /// <summary>
        /// Nests VESSEL_INFO, VESSEL_MEASURE and TUGBOAT_INFO inside one SCN_VESSEL element. The
        /// two nested helpers catch their own errors and write ErrMsg. Their results are not
        /// checked, so if one fails this method still appends SCN_VESSEL without that child and
        /// returns true, and the helper's message stays in ErrMsg.
        /// </summary>
        public bool SetSCNVessel(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref ra.port.DocClass.SCNInfo v, ref string ErrMsg)
        {
            bool flag = false;
            try
            {
                XmlElement parentNode1 = doc.CreateElement("SCN_VESSEL");
                // v.vslInfo is passed by ref, so v must be a variable; SetVesselInfo only reads
                // it.
                this.SetVesselInfo(ref doc, ref parentNode1, ref v.vslInfo, ref ErrMsg);
                // Reads the nested vslMeasure of the same vessel record, and the measure block
                // ends up as a sibling of VESSEL_INFO inside SCN_VESSEL rather than inside
                // VESSEL_INFO.
                this.SetVesselMeasureInfo(ref doc, ref parentNode1, ref v.vslInfo.vslMeasure, ref ErrMsg);
                // The three tug slots are fixed, so a vessel with one tug still yields TUGBOAT2
                // and TUGBOAT3 elements with whatever those fields hold.
                XmlElement parentNode2 = doc.CreateElement("TUGBOAT_INFO");
                this.AddTagValue(ref parentNode2, ref doc, "TUGBOAT1", v.tugboat1);
                this.AddTagValue(ref parentNode2, ref doc, "TUGBOAT2", v.tugboat2);
                this.AddTagValue(ref parentNode2, ref doc, "TUGBOAT3", v.tugboat3);
                parentNode1.AppendChild(parentNode2);
                // SCN_VESSEL is attached only after its children, so an exception before this line
                // leaves nothing from this call in parentNode.
                parentNode.AppendChild(parentNode1);
                flag = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "SetVesselInfo -" + ex.Message;
            }
            return flag;
        }

        /// <summary>
        /// Builds VESSEL_INFO in a fixed order: the identity fields, then CONFERENCE and CONSORTIUM
        /// sub-blocks each with CODE and NAME, then nationality, flag, registry port, call sign,
        /// build year and voyage. It is used inside SCN_VESSEL and also directly by
        /// SetStatusVslInfo.
        /// </summary>
        public bool SetVesselInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref ra.port.DocClass.VesselInfo v, ref string ErrMsg)
        {
            bool flag = false;
            try
            {
                XmlElement parentNode1 = doc.CreateElement("VESSEL_INFO");
                this.AddTagValue(ref parentNode1, ref doc, "VESSEL_ID", v.vslID);
                this.AddTagValue(ref parentNode1, ref doc, "VESSEL_NAME", v.vslName);
                this.AddTagValue(ref parentNode1, ref doc, "REG_DATE", v.regDate);
                this.AddTagValue(ref parentNode1, ref doc, "SHIP_CLASS", v.shipClass);
                this.AddTagValue(ref parentNode1, ref doc, "SHIP_TYPE", v.shipType);
                this.AddTagValue(ref parentNode1, ref doc, "SHIP_SUB_TYPE", v.shipSubType);
                // The local is reused for the second sub-block after the first has been appended;
                // reassigning the variable does not detach the CONFERENCE element already in the
                // tree.
                XmlElement parentNode2 = doc.CreateElement("CONFERENCE");
                // If conference is a null reference, reading its code throws, and the catch
                // returns false with VESSEL_INFO never attached.
                this.AddTagValue(ref parentNode2, ref doc, "CODE", v.conference.code);
                this.AddTagValue(ref parentNode2, ref doc, "NAME", v.conference.name);
                parentNode1.AppendChild(parentNode2);
                parentNode2 = doc.CreateElement("CONSORTIUM");
                this.AddTagValue(ref parentNode2, ref doc, "CODE", v.consortium.code);
                this.AddTagValue(ref parentNode2, ref doc, "NAME", v.consortium.name);
                parentNode1.AppendChild(parentNode2);
                this.AddTagValue(ref parentNode1, ref doc, "NATIONALITY", v.nationality);
                this.AddTagValue(ref parentNode1, ref doc, "SHIP_FLAG", v.shipFlag);
                this.AddTagValue(ref parentNode1, ref doc, "REG_PORT", v.regPort);
                this.AddTagValue(ref parentNode1, ref doc, "CALL_SIGN", v.callSign);
                // yearBuild goes through ToString before being written; the other fields are
                // passed as they are.
                this.AddTagValue(ref parentNode1, ref doc, "YEAR_BUILD", v.yearBuild.ToString());
                this.AddTagValue(ref parentNode1, ref doc, "VOYNO", v.voyageNo);
                parentNode.AppendChild(parentNode1);
                flag = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "SetVesselInfo -" + ex.Message;
            }
            return flag;
        }
        /// <summary>
        /// Writes ten measure sub-elements inside VESSEL_MEASURE, each shaped by SetMeasureInfo as
        /// the tag name holding QTY and UNIT. SetMeasureInfo has no catch of its own, so an error
        /// in any of them lands in this method's catch and the whole VESSEL_MEASURE block is
        /// dropped.
        /// </summary>
        public bool SetVesselMeasureInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref VesselMeasure m, ref string ErrMsg)
        {
            bool flag = false;
            try
            {
                XmlElement parentNode1 = doc.CreateElement("VESSEL_MEASURE");
                // Each measure gets the fixed tag name passed here; the order of these calls is
                // the order of the sub-elements.
                this.SetMeasureInfo(ref doc, ref parentNode1, ref m.grt, "GRT");
                this.SetMeasureInfo(ref doc, ref parentNode1, ref m.nrt, "NRT");
                this.SetMeasureInfo(ref doc, ref parentNode1, ref m.loa, "LOA");
                this.SetMeasureInfo(ref doc, ref parentNode1, ref m.dwt, "DWT");
                // Tag names are not derived from the fields: dispWeight is written as DISPLAY and
                // afterBerthDraft as AFTER_DRAFT.
                this.SetMeasureInfo(ref doc, ref parentNode1, ref m.dispWeight, "DISPLAY");
                this.SetMeasureInfo(ref doc, ref parentNode1, ref m.beam, "BEAM");
                this.SetMeasureInfo(ref doc, ref parentNode1, ref m.stdDraft, "STD_DRAFT");
                this.SetMeasureInfo(ref doc, ref parentNode1, ref m.capacity, "CAPACITY");
                this.SetMeasureInfo(ref doc, ref parentNode1, ref m.berthDraft, "BERTH_DRAFT");
                this.SetMeasureInfo(ref doc, ref parentNode1, ref m.afterBerthDraft, "AFTER_DRAFT");
                parentNode.AppendChild(parentNode1);
                flag = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "SetVesselMeasureInfo -" + ex.Message;
            }
            return flag;
        }
        #endregion
        #region "SCN"

        /// <summary>
        /// Reads only the port and remark fields of the SCN record and writes them as ENTRY_POINT.
        /// arrivalPort becomes ARRIVAL, lastPort LASTCALL, nextPort NEXTCALL, finalPort FINALCALL
        /// and regPort PORT.
        /// </summary>
        public bool SetEntryPointInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref ra.port.DocClass.SCNInfo e, ref string ErrMsg)
        {
            bool flag = false;
            try
            {
                XmlElement element = doc.CreateElement("ENTRY_POINT");
                this.AddTagValue(ref element, ref doc, "CUSTOM_STATION", e.customStation);
                this.AddTagValue(ref element, ref doc, "ARRIVAL", e.arrivalPort);
                this.AddTagValue(ref element, ref doc, "LASTCALL", e.lastPort);
                this.AddTagValue(ref element, ref doc, "NEXTCALL", e.nextPort);
                this.AddTagValue(ref element, ref doc, "FINALCALL", e.finalPort);
                this.AddTagValue(ref element, ref doc, "PORT", e.regPort);
                this.AddTagValue(ref element, ref doc, "ENTRY", e.entryPoint);
                this.AddTagValue(ref element, ref doc, "LOADREMARK", e.loadRemark);
                this.AddTagValue(ref element, ref doc, "DISCREMARK", e.discRemark);
                parentNode.AppendChild(element);
                flag = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "SetEntryPointInfo -" + ex.Message;
            }
            return flag;
        }

        /// <summary>
        /// Takes the whole port-operation list but writes only its first entry, as ARRIVAL with
        /// ETA, ETD, ALS, ATA, ATD and BERTH. With an empty list the ARRIVAL element is still
        /// appended, with no children, and the method returns true. Entries after index 0 are never
        /// read.
        /// </summary>
        public bool SetPOPInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref ra.port.DocClass.PortOprtLst p, ref string ErrMsg)
        {
            bool flag = false;
            try
            {
                XmlElement element = doc.CreateElement("ARRIVAL");
                // Guards Item(0), so an empty list never asks for an entry that is not there.
                if (p.Count > 0)
                {
                    // Item(0) is called again for each field; every call reads the same first
                    // entry.
                    this.AddTagValue(ref element, ref doc, "ETA", p.Item(0).eta);
                    this.AddTagValue(ref element, ref doc, "ETD", p.Item(0).etd);
                    this.AddTagValue(ref element, ref doc, "ALS", p.Item(0).alongside);
                    this.AddTagValue(ref element, ref doc, "ATA", p.Item(0).ata);
                    this.AddTagValue(ref element, ref doc, "ATD", p.Item(0).atd);
                    this.AddTagValue(ref element, ref doc, "BERTH", p.Item(0).berthNo);
                }
                parentNode.AppendChild(element);
                flag = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "SetPOPInfo -" + ex.Message;
            }
            return flag;
        }
        /// <summary>
        /// Builds CONVENTIONAL from the load/discharge list, keeping only entries whose sType is
        /// AN, VH or PG; the size codes handled by SetContainerisedInfo are passed over here.
        /// CONVENTIONAL is appended even when no entry matches.
        /// </summary>
        public bool SetConvetionalInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref LoadDiscQtyLst disc, ref string ErrMsg)
        {
            bool flag = false;
            try
            {
                // Created before the loop so matching entries gather under it in list order.
                XmlElement parentNode1 = doc.CreateElement("CONVENTIONAL");
                foreach (LoadDiscQty current in disc 
)
                {
                    // The == test is an exact, case-sensitive string match, so "an" or "AN " is
                    // skipped.
                    if (current.sType == "AN" || current.sType == "VH" || current.sType == "PG")
                    {
                        XmlElement element;
                        // An entry becomes DISCHARGE only when isLoad is false and isCont is true;
                        // every other combination, including both false, is written as LOADING.
                        // Example: sType AN, isLoad false, isCont true, iQty 3 gives DISCHARGE
                        // with TYPE AN and QTY 3.
                        if (!current.isLoad && current.isCont)
                        {
                            element = doc.CreateElement("DISCHARGE");
                            this.AddTagValue(ref element, ref doc, "TYPE", current.sType);
                            // The quantity goes through ToString, so a zero quantity is still
                            // written as an element rather than left out.
                            this.AddTagValue(ref element, ref doc, "QTY", current.iQty.ToString());
                        }
                        else
                        {
                            element = doc.CreateElement("LOADING");
                            this.AddTagValue(ref element, ref doc, "TYPE", current.sType);
                            this.AddTagValue(ref element, ref doc, "QTY", current.iQty.ToString());
                        }
                        // One child per matching entry, in list order; two equal entries in the
                        // list produce two equal elements.
                        parentNode1.AppendChild(element);
                    }
                }
                parentNode.AppendChild(parentNode1);
                flag = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "SetConvetionalInfo -" + ex.Message;
            }
            return flag;
        }

        /// <summary>
        /// Mirror of SetConvetionalInfo for the CONTAINERISED block. It keeps only entries whose
        /// sType is 20, 40 or 45 and makes the same DISCHARGE/LOADING choice. When both methods run
        /// over one list, an entry with any other sType appears in neither block.
        /// </summary>
        public bool SetContainerisedInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref LoadDiscQtyLst disc, ref string ErrMsg)
        {
            bool flag = false;
            try
            {
                XmlElement parentNode1 = doc.CreateElement("CONTAINERISED");
                foreach (LoadDiscQty current in disc 
)
                {
                    // Sizes are compared as strings, so a value such as 020 or 20.0 does not
                    // match.
                    if (current.sType == "20" || current.sType == "40" || current.sType == "45")
                    {
                        XmlElement element;
                        if (!current.isLoad && current.isCont)
                        {
                            element = doc.CreateElement("DISCHARGE");
                            this.AddTagValue(ref element, ref doc, "TYPE", current.sType);
                            this.AddTagValue(ref element, ref doc, "QTY", current.iQty.ToString());
                        }
                        else
                        {
                            element = doc.CreateElement("LOADING");
                            this.AddTagValue(ref element, ref doc, "TYPE", current.sType);
                            this.AddTagValue(ref element, ref doc, "QTY", current.iQty.ToString());
                        }
                        parentNode1.AppendChild(element);
                    }
                }
                parentNode.AppendChild(parentNode1);
                flag = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "SetContainerisedInfo -" + ex.Message;
            }
            return flag;
        }

        /// <summary>
        /// Writes two sibling blocks straight into parentNode with no wrapper: LOADING with DWT and
        /// MWT from loadDwt and loadMwt, then DISCHARGE from discDwt and discMwt. Only the qty of
        /// each unit record is written. LOADING is attached before DISCHARGE is built, so an
        /// exception while reading the discharge values leaves LOADING in parentNode while the
        /// method returns false.
        /// </summary>
        public bool SetWTInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref ra.port.DocClass.SCNInfo w, ref string ErrMsg)
        {
            bool flag = false;
            try
            {
                XmlElement element = doc.CreateElement("LOADING");
                this.AddTagValue(ref element, ref doc, "DWT", w.loadDwt.qty.ToString());
                this.AddTagValue(ref element, ref doc, "MWT", w.loadMwt.qty.ToString());
                parentNode.AppendChild(element);
                // The local now points at a fresh node; the LOADING element stays in the tree.
                element = doc.CreateElement("DISCHARGE");
                this.AddTagValue(ref element, ref doc, "DWT", w.discDwt.qty.ToString());
                this.AddTagValue(ref element, ref doc, "MWT", w.discMwt.qty.ToString());
                parentNode.AppendChild(element);
                flag = true;
            }
            catch (Exception ex)
            {
                // TargetSite is the method where the exception was thrown, which may be a library
                // method rather than this one; if it is null, the concatenation adds nothing for
                // it.
                ErrMsg = ex.TargetSite + " -" + ex.Message;
            }
            return flag;
        }
        #endregion
        /// <summary>
        /// Fills REQUEST_FOR with the fields of the one request section that reqType selects: FU
        /// reads app.Fumigation, PC app.Pretrip with a nested TEMPERATURE, CI app.Open, WM
        /// app.Weight and TC app.Transfer. Only that section of app is read. Any other reqType,
        /// including null, falls through the switch and yields an empty REQUEST_FOR with a true
        /// result.
        /// </summary>
        public bool SetReqInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ApplyContInspection app, ref string ErrMsg, string reqType)
        {
            bool flag = false;
            try
            {
                XmlElement element = doc.CreateElement("REQUEST_FOR");
                // Case labels are exact, case-sensitive matches.
                switch (reqType)
                {
                    case "FU":
                        AddTagValue(ref element, ref doc, "REQUEST_BY", app.Fumigation.s_Requested_By);
                        AddTagValue(ref element, ref doc, "CARGO_OWNER", app.Fumigation.s_Cargo_Owner);
                        AddTagValue(ref element, ref doc, "FUMIGATE_BY", app.Fumigation.s_Fumigated_By);
                        AddTagValue(ref element, ref doc, "FUMIGATE_ON", app.Fumigation.s_Fumigate_On);
                        AddTagValue(ref element, ref doc, "FUMIGATE_AT", app.Fumigation.s_Fumigate_At);
                        AddTagValue(ref element, ref doc, "REFNO", app.Fumigation.s_Fumigate_refNo);
                        AddTagValue(ref element, ref doc, "REASON", app.Fumigation.Reason);
                        break;
                    case "PC":
                        AddTagValue(ref element, ref doc, "FR_DATE", app.Pretrip.s_requestFrDate);
                        AddTagValue(ref element, ref doc, "TO_DATE", app.Pretrip.s_requestToDate);
                        // TEMPERATURE sits between TO_DATE and HAULIER because it is appended at
                        // this point in the sequence; it holds the setting as QTY and its type as
                        // UNIT.
                        XmlElement parentNode1 = doc.CreateElement("TEMPERATURE");
                        AddTagValue(ref parentNode1, ref doc, "QTY", app.Pretrip.i_tempSetting.ToString());
                        AddTagValue(ref parentNode1, ref doc, "UNIT", app.Pretrip.s_tempType);
                        element.AppendChild(parentNode1);
                        AddTagValue(ref element, ref doc, "HAULIER", app.Pretrip.Haulier);
                        AddTagValue(ref element, ref doc, "REASON", app.Pretrip.Reason);
                        break;
                    case "CI":
                        AddTagValue(ref element, ref doc, "CARGO_OWNER", app.Open.s_Cargo_Owner);
                        AddTagValue(ref element, ref doc, "REASON", app.Open.Reason);
                        break;
                    case "WM":
                        // Only the export code of the weight section is written, under EXPORT.
                        AddTagValue(ref element, ref doc, "EXPORT", app.Weight.Export.s_code);
                        AddTagValue(ref element, ref doc, "REASON", app.Weight.Reason);
                        break;
                    case "TC":
                        AddTagValue(ref element, ref doc, "FR_YARD", app.Transfer.s_frYard);
                        AddTagValue(ref element, ref doc, "TO_YARD", app.Transfer.s_toYard);
                        AddTagValue(ref element, ref doc, "REASON", app.Transfer.Reason);
                        break;
                }
                parentNode.AppendChild(element);
                flag = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "SetReqInfo -" + ex.Message;
            }
            return flag;
        }
        /// <summary>
        /// Short form that writes MACHINE with just TYPE. The overload that takes MachineInfo by
        /// ref writes the full record; which one runs depends on whether the call site passes the
        /// argument with ref.
        /// </summary>
        public bool SetMachineInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, MachineInfo m, ref string ErrMsg)
        {
            bool flag = false;
            try
            {
                XmlElement element = doc.CreateElement("MACHINE");
                this.AddTagValue(ref element, ref doc, "TYPE", m.s_Type);
                parentNode.AppendChild(element);
                flag = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "SetMachineInfo -" + ex.Message;
            }
            return flag;
        }

        /// <summary>
        /// Shared helper for any quantity-with-unit record: it produces NodeName holding QTY (qty
        /// through ToString) and UNIT. It has no try block, so an exception here, for example from
        /// an invalid NodeName, escapes to the calling Set method's catch, and that method's whole
        /// block is abandoned.
        /// </summary>
        private void SetMeasureInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref UnitInfo u, string NodeName)
        {
            // NodeName is used directly as the element name, so it must be a valid XML name.
            XmlElement xmlElement = doc.CreateElement(NodeName);
            this.AddTagValue(ref xmlElement, ref doc, "QTY", u.qty.ToString());
            this.AddTagValue(ref xmlElement, ref doc, "UNIT", u.unitCode);
            parentNode.AppendChild(xmlElement);
        }
        /// <summary>
        /// Writes SMK_INFO with the registration number as CUSTOM_REGNO and s_iid as REF_NO; the
        /// gate pass writes it as its first child.
        /// </summary>
        public bool SetSMKInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref SMKInfo s, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                XmlElement xmlElement = doc.CreateElement("SMK_INFO");
                this.AddTagValue(ref xmlElement, ref doc, "CUSTOM_REGNO", s.s_regNo);
                this.AddTagValue(ref xmlElement, ref doc, "REF_NO", s.s_iid);
                parentNode.AppendChild(xmlElement);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "SetSMKInfo -" + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Takes the whole gate pass application but reads only s_inOut and s_inOutOn, writing them
        /// as TYPE and DATE inside INOUT_INFO.
        /// </summary>
        public bool SetInOutInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref ApplyGatepass app, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                XmlElement xmlElement = doc.CreateElement("INOUT_INFO");
                this.AddTagValue(ref xmlElement, ref doc, "TYPE", app.s_inOut);
                this.AddTagValue(ref xmlElement, ref doc, "DATE", app.s_inOutOn);
                parentNode.AppendChild(xmlElement);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "SetInOutInfo -" + ex.Message;
            }
            return result;
        }
        /// <summary>
        /// Per-record overload that writes SHIFTING_INFO with the ahead and astern movement and the
        /// old and new berth, each with start and end marks. The overload taking ApplyShiftingVsl
        /// calls this one with app.shiftVessel. Movements and marks go through ToString; berth
        /// names are written as they are.
        /// </summary>
        public bool SetShiftingVslInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref ShiftingVslInfo s, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                XmlElement xmlElement = doc.CreateElement("SHIFTING_INFO");
                this.AddTagValue(ref xmlElement, ref doc, "MOVE_AHEAD", s.Ahead.ToString());
                this.AddTagValue(ref xmlElement, ref doc, "MOVE_ASTERN", s.Astern.ToString());
                this.AddTagValue(ref xmlElement, ref doc, "OLD_BERTH", s.CurrBerth);
                this.AddTagValue(ref xmlElement, ref doc, "OLD_START_MARK", s.CurrStartMark.ToString());
                this.AddTagValue(ref xmlElement, ref doc, "OLD_END_MARK", s.CurrEndMark.ToString());
                this.AddTagValue(ref xmlElement, ref doc, "NEW_BERTH", s.NewBerth);
                this.AddTagValue(ref xmlElement, ref doc, "NEW_START_MARK", s.NewStartMark.ToString());
                this.AddTagValue(ref xmlElement, ref doc, "NEW_END_MARK", s.NewEndMark.ToString());
                parentNode.AppendChild(xmlElement);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "SetSMKInfo -" + ex.Message;
            }
            return result;
        }
        /// <summary>
        /// One GANG element per requested gang, with type, company, required time, shift, number of
        /// gangs, remark and the deleted marker; SetBookGangInfo calls it once per list entry.
        /// </summary>
        public bool SetGangInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref GangInfo gang, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                XmlElement xmlElement = doc.CreateElement("GANG");
                this.AddTagValue(ref xmlElement, ref doc, "TYPE", gang.s_Type);
                this.AddTagValue(ref xmlElement, ref doc, "COMPANY", gang.s_Company);
                this.AddTagValue(ref xmlElement, ref doc, "REQUIRED_ON", gang.s_RequiredOn);
                this.AddTagValue(ref xmlElement, ref doc, "SHIFT", gang.s_Shift);
                this.AddTagValue(ref xmlElement, ref doc, "NO_OF_GANG", gang.i_RequiredNo.ToString());
                this.AddTagValue(ref xmlElement, ref doc, "REMARK", gang.s_Remark);
                // s_deleted is copied unchanged as DELETED, and nothing here filters on it, so
                // entries marked deleted are still written.
                this.AddTagValue(ref xmlElement, ref doc, "DELETED", gang.s_deleted);
                parentNode.AppendChild(xmlElement);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "SetGangInfo -" + ex.Message;
            }
            return result;
        }
        /// <summary>
        /// WATER block with type, shift, required time, a REQUIRED quantity/unit pair and a remark.
        /// REQUIRED sits between REQUIRED_ON and REMARK because SetMeasureInfo appends at that
        /// point.
        /// </summary>
        public bool SetWaterInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref WaterInfo water, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                XmlElement xmlElement = doc.CreateElement("WATER");
                this.AddTagValue(ref xmlElement, ref doc, "TYPE", water.s_Type);
                this.AddTagValue(ref xmlElement, ref doc, "SHIFT", water.s_Shift);
                this.AddTagValue(ref xmlElement, ref doc, "REQUIRED_ON", water.s_RequiredOn);
                this.SetMeasureInfo(ref doc, ref xmlElement, ref water.requiredAmt, "REQUIRED");
                this.AddTagValue(ref xmlElement, ref doc, "REMARK", water.s_Remark);
                parentNode.AppendChild(xmlElement);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "SetWaterInfo -" + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Creates no wrapper element: the five pilot fields go straight into parentNode. Each leaf
        /// is attached at once, so a failure part way leaves the earlier leaves in place while the
        /// method returns false. result is assigned on both paths, which is why it needs no
        /// starting value.
        /// </summary>
        public bool SetPilotInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref BookingPilot app, ref string ErrMsg)
        {
            bool result;
            try
            {
                // These leaves sit alongside whatever the caller has already written into
                // parentNode, such as SA, SCN and CHARGE_TO_ACC in SetBookPilotInfo.
                this.AddTagValue(ref parentNode, ref doc, "SVRTYPE", app.sServiceType);
                this.AddTagValue(ref parentNode, ref doc, "MOVEMENTTYPE", app.sMovementType);
                // iRequiredNo goes through ToString; the other pilot fields are written as they
                // are.
                this.AddTagValue(ref parentNode, ref doc, "REQUIRED_NO", app.iRequiredNo.ToString());
                this.AddTagValue(ref parentNode, ref doc, "REQUIRED_ON", app.sRequiredOn);
                this.AddTagValue(ref parentNode, ref doc, "REMARK", app.sRemark);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "SetPilotInfo -" + ex.Message;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Full MACHINE record with type, equipment, use-from and use-to times, required count,
        /// location and remark. SetBookMachineInfo reaches this overload because it passes the
        /// machine with ref.
        /// </summary>
        public bool SetMachineInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref MachineInfo m, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                XmlElement xmlElement = doc.CreateElement("MACHINE");
                this.AddTagValue(ref xmlElement, ref doc, "TYPE", m.s_Type);
                this.AddTagValue(ref xmlElement, ref doc, "EQUIPMENT", m.s_Equipment);
                this.AddTagValue(ref xmlElement, ref doc, "USED_FR", m.s_UseFromDateTime);
                this.AddTagValue(ref xmlElement, ref doc, "USED_TO", m.s_UseToDateTime);
                // s_Required goes through ToString and is written under REQUIRED_NO.
                this.AddTagValue(ref xmlElement, ref doc, "REQUIRED_NO", m.s_Required.ToString());
                this.AddTagValue(ref xmlElement, ref doc, "LOCATION", m.s_Location);
                this.AddTagValue(ref xmlElement, ref doc, "REMARK", m.s_Remark);
                parentNode.AppendChild(xmlElement);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "SetGangInfo -" + ex.Message;
            }
            return result;
        }
        /// <summary>
        /// FOOD block laid out like WATER: type, shift, required time, a REQUIRED quantity/unit
        /// pair and a remark.
        /// </summary>
        public bool SetFoodInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref FoodInfo m, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                XmlElement xmlElement = doc.CreateElement("FOOD");
                this.AddTagValue(ref xmlElement, ref doc, "TYPE", m.s_Type);
                this.AddTagValue(ref xmlElement, ref doc, "SHIFT", m.s_Shift);
                this.AddTagValue(ref xmlElement, ref doc, "REQUIRED_ON", m.s_RequiredOn.ToString());
                this.SetMeasureInfo(ref doc, ref xmlElement, ref m.requiredAmt, "REQUIRED");
                this.AddTagValue(ref xmlElement, ref doc, "REMARK", m.s_Remark);
                parentNode.AppendChild(xmlElement);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "SetGangInfo -" + ex.Message;
            }
            return result;
        }
        /// <summary>
        /// Gate pass container block with number, type, size, seal, status, a WEIGHT pair, then
        /// OPERATOR and CONT_AGENT each with CODE and NAME. The other container builders here use
        /// different subsets of ContainerInfo and different spellings (SEAL_NO here, SEALNO
        /// elsewhere), so they cannot be swapped for one another.
        /// </summary>
        public bool SetContainerInfo_GP(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref ContainerInfo c, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                XmlElement xmlElement = doc.CreateElement("CONTAINER");
                this.AddTagValue(ref xmlElement, ref doc, "NO", c.s_contNo);
                this.AddTagValue(ref xmlElement, ref doc, "TYPE", c.s_type);
                this.AddTagValue(ref xmlElement, ref doc, "SIZE", c.s_size);
                this.AddTagValue(ref xmlElement, ref doc, "SEAL_NO", c.s_sealNo);
                this.AddTagValue(ref xmlElement, ref doc, "STATUS", c.s_status);
                this.SetMeasureInfo(ref doc, ref xmlElement, ref c.weight, "WEIGHT");
                XmlElement xmlElement2 = doc.CreateElement("OPERATOR");
                this.AddTagValue(ref xmlElement2, ref doc, "CODE", c.boxOperator.code);
                this.AddTagValue(ref xmlElement2, ref doc, "NAME", c.boxOperator.name);
                xmlElement.AppendChild(xmlElement2);
                // The local is reused for the agent after OPERATOR has been attached; OPERATOR
                // stays where it is.
                xmlElement2 = doc.CreateElement("CONT_AGENT");
                this.AddTagValue(ref xmlElement2, ref doc, "CODE", c.containerAgent.code);
                this.AddTagValue(ref xmlElement2, ref doc, "NAME", c.containerAgent.name);
                xmlElement.AppendChild(xmlElement2);
                xmlElement.AppendChild(xmlElement2);
                parentNode.AppendChild(xmlElement);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "SetContainerInfo -" + ex.Message;
            }
            return result;
        }
        /// <summary>
        /// Container inspection block with number, registration number and date, size, type and
        /// seal number, followed by an empty CARGO element. ContainerInfo is taken by value, which
        /// lets callers pass a foreach iteration variable; such a variable cannot be passed by ref.
        /// </summary>
        public bool SetContainerInfo_CI(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ContainerInfo c, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                XmlElement xmlElement = doc.CreateElement("CONTAINER");
                this.AddTagValue(ref xmlElement, ref doc, "NO", c.s_contNo);
                this.AddTagValue(ref xmlElement, ref doc, "REGNO", c.s_RegNo);
                this.AddTagValue(ref xmlElement, ref doc, "REGON", c.s_RegOn);
                this.AddTagValue(ref xmlElement, ref doc, "SIZE", c.s_size);
                this.AddTagValue(ref xmlElement, ref doc, "TYPE", c.s_type);
                this.AddTagValue(ref xmlElement, ref doc, "SEALNO", c.s_sealNo);
                // CARGO is created with no children or text, so it ends up as an empty element.
                XmlElement child = doc.CreateElement("CARGO");
                xmlElement.AppendChild(child);
                parentNode.AppendChild(xmlElement);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "SetContainerInfo -" + ex.Message;
            }
            return result;
        }
        /// <summary>
        /// Status-change container block: number, size, type, seal number and a WEIGHT pair, then
        /// an empty CARGO. Unlike the inspection form it carries no registration fields.
        /// </summary>
        public bool SetContainerInfo_CS(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ContainerInfo c, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                XmlElement xmlElement = doc.CreateElement("CONTAINER");
                this.AddTagValue(ref xmlElement, ref doc, "NO", c.s_contNo);
                this.AddTagValue(ref xmlElement, ref doc, "SIZE", c.s_size);
                this.AddTagValue(ref xmlElement, ref doc, "TYPE", c.s_type);
                this.AddTagValue(ref xmlElement, ref doc, "SEALNO", c.s_sealNo);
                this.SetMeasureInfo(ref doc, ref xmlElement, ref c.weight, "WEIGHT");
                XmlElement child = doc.CreateElement("CARGO");
                xmlElement.AppendChild(child);
                parentNode.AppendChild(xmlElement);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "SetContainerInfo -" + ex.Message;
            }
            return result;
        }
        /// <summary>
        /// Export booking container: the inspection layout plus an SCN leaf right after NO.
        /// </summary>
        public bool SetContainerInfo_EX(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ContainerInfo c, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                XmlElement xmlElement = doc.CreateElement("CONTAINER");
                this.AddTagValue(ref xmlElement, ref doc, "NO", c.s_contNo);
                this.AddTagValue(ref xmlElement, ref doc, "SCN", c.s_SCN);
                this.AddTagValue(ref xmlElement, ref doc, "REGNO", c.s_RegNo);
                this.AddTagValue(ref xmlElement, ref doc, "REGON", c.s_RegOn);
                this.AddTagValue(ref xmlElement, ref doc, "SIZE", c.s_size);
                this.AddTagValue(ref xmlElement, ref doc, "TYPE", c.s_type);
                this.AddTagValue(ref xmlElement, ref doc, "SEALNO", c.s_sealNo);
                XmlElement child = doc.CreateElement("CARGO");
                xmlElement.AppendChild(child);
                parentNode.AppendChild(xmlElement);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "SetContainerInfo -" + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Builds one CONTAINER entry for a shipping instruction, with type picking the variant:
        /// SKE adds EXPORTER, SKI adds IMPORTER and SHIPSTOW, and any other value adds neither.
        /// Tonnage, height and width are written as bare quantities without their unit codes.
        /// </summary>
        public bool SetContainerInfo_SK(ref XmlDocument doc, ref System.Xml.XmlElement parentNode, ContainerInfo c, ref string ErrMsg, string type)
        {
            bool result = false;
            try
            {
                XmlElement xmlElement = doc.CreateElement("CONTAINER");
                this.AddTagValue(ref xmlElement, ref doc, "NO", c.s_contNo);
                this.AddTagValue(ref xmlElement, ref doc, "TYPE", c.s_type);
                this.AddTagValue(ref xmlElement, ref doc, "SIZE", c.s_size);
                this.AddTagValue(ref xmlElement, ref doc, "STATUS", c.s_status);
                this.AddTagValue(ref xmlElement, ref doc, "TON", c.Ton.qty.ToString());
                this.AddTagValue(ref xmlElement, ref doc, "HEIGHT", c.height.qty.ToString());
                this.AddTagValue(ref xmlElement, ref doc, "WIDTH", c.width.qty.ToString());
                XmlElement xmlElement2 = doc.CreateElement("OPERATOR");
                this.AddTagValue(ref xmlElement2, ref doc, "CODE", c.boxOperator.code);
                this.AddTagValue(ref xmlElement2, ref doc, "NAME", c.boxOperator.name);
                xmlElement.AppendChild(xmlElement2);
                // The exporter or importer comes after OPERATOR and before REMARK, and only the
                // party's name is written.
                if (type == "SKE")
                {
                    this.AddTagValue(ref xmlElement, ref doc, "EXPORTER", c.exporter.name);
                }
                else
                {
                    if (type == "SKI")
                    {
                        this.AddTagValue(ref xmlElement, ref doc, "IMPORTER", c.importer.name);
                    }
                }
                this.AddTagValue(ref xmlElement, ref doc, "REMARK", c.s_remark);
                // SEQUENCE holds the number and position; for SKI the ship stowage is added as a
                // third child.
                xmlElement2 = doc.CreateElement("SEQUENCE");
                this.AddTagValue(ref xmlElement2, ref doc, "NO", c.sequence.No.ToString());
                this.AddTagValue(ref xmlElement2, ref doc, "POSITION", c.sequence.position);
                if (type == "SKI")
                {
                    this.AddTagValue(ref xmlElement2, ref doc, "SHIPSTOW", c.sequence.ship_stow);
                }
                xmlElement.AppendChild(xmlElement2);
                parentNode.AppendChild(xmlElement);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "SetContainerInfo -" + ex.Message;
            }
            return result;
        }
        /// <summary>
        /// type sets both the element name and one extra field: ST gives STUFF with IED_NO and UST
        /// gives UNSTUFF with PL_NO; the callers in this class pass only these two. The rest of the
        /// layout is shared: item, mark, tonnage, volume, container details, a PACKAGE
        /// quantity/unit pair and a CARGO type/description pair.
        /// </summary>
        public bool SetStuffInfo(ref XmlDocument doc, ref System.Xml.XmlElement parentNode, ref StuffInfo s, ref string ErrMsg, string type)
        {
            bool result = false;
            string name = "";
            try
            {
                // The comparisons are exact and case-sensitive.
                if (type == "ST")
                {
                    name = "STUFF";
                }
                else
                {
                    if (type == "UST")
                    {
                        name = "UNSTUFF";
                    }
                }
                XmlElement xmlElement = doc.CreateElement(name);
                this.AddTagValue(ref xmlElement, ref doc, "ITEM", s.ItemNo.ToString());
                this.AddTagValue(ref xmlElement, ref doc, "MARK", s.Mark);
                // Ton and M3 are written through ToString as plain numbers without a unit.
                this.AddTagValue(ref xmlElement, ref doc, "TON", s.Ton.ToString());
                this.AddTagValue(ref xmlElement, ref doc, "M3", s.M3.ToString());
                if (type == "ST")
                {
                    this.AddTagValue(ref xmlElement, ref doc, "IED_NO", s.IED_NO);
                }
                else
                {
                    if (type == "UST")
                    {
                        this.AddTagValue(ref xmlElement, ref doc, "PL_NO", s.PL_NO);
                    }
                }
                this.AddTagValue(ref xmlElement, ref doc, "CONT_NO", s.cont_no);
                this.AddTagValue(ref xmlElement, ref doc, "CONT_SIZE", s.cont_size);
                this.AddTagValue(ref xmlElement, ref doc, "CONT_REMARK", s.cont_remark);
                // PACKAGE is built by hand rather than with SetMeasureInfo but has the same
                // QTY/UNIT layout.
                XmlElement xmlElement2 = doc.CreateElement("PACKAGE");
                this.AddTagValue(ref xmlElement2, ref doc, "QTY", s.Package.qty.ToString());
                this.AddTagValue(ref xmlElement2, ref doc, "UNIT", s.Package.unitCode);
                xmlElement.AppendChild(xmlElement2);
                xmlElement2 = doc.CreateElement("CARGO");
                this.AddTagValue(ref xmlElement2, ref doc, "TYPE", s.cargo.s_cargo_type);
                this.AddTagValue(ref xmlElement2, ref doc, "DESC", s.cargo.s_cargo_desc);
                xmlElement.AppendChild(xmlElement2);
                parentNode.AppendChild(xmlElement);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "SetStuffInfo -" + ex.Message;
            }
            return result;
        }
        /// <summary>
        /// One CRANE entry per work line: item number, bay, type, the counts CONT_20, CONT_40 and
        /// CONT_45, a total and a remark. TOTAL is copied from cont_total and is not computed here
        /// from the three counts.
        /// </summary>
        public bool SetCraneInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref CraneInfo c, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                XmlElement xmlElement = doc.CreateElement("CRANE");
                this.AddTagValue(ref xmlElement, ref doc, "ITEMNO", c.ItemNo.ToString());
                this.AddTagValue(ref xmlElement, ref doc, "BAY", c.bay);
                this.AddTagValue(ref xmlElement, ref doc, "TYPE", c.type);
                this.AddTagValue(ref xmlElement, ref doc, "CONT_20", c.con_20.ToString());
                this.AddTagValue(ref xmlElement, ref doc, "CONT_40", c.con_40.ToString());
                this.AddTagValue(ref xmlElement, ref doc, "CONT_45", c.con_45.ToString());
                this.AddTagValue(ref xmlElement, ref doc, "TOTAL", c.cont_total.ToString());
                this.AddTagValue(ref xmlElement, ref doc, "REMARK", c.cont_remark);
                parentNode.AppendChild(xmlElement);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "SetCraneInfo -" + ex.Message;
            }
            return result;
        }
        /// <summary>
        /// Wraps the cargo list in one CARGO element with a CARGOITEM per entry, in list order; an
        /// empty list still produces an empty CARGO. Each item carries code, type, description, the
        /// discharge and load figures, both owners, and IS_DG and DG_CODE.
        /// </summary>
        public bool SetCargoItmInfo(ref XmlDocument doc, ref System.Xml.XmlElement parentNode, ref CargoInfoLst l, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                XmlElement xmlElement = doc.CreateElement("CARGO");
                CargoInfoLst cargoList = l;
                foreach (CargoInfo current in cargoList)
                {
                    // A fresh CARGOITEM is created on every pass, so items never share nodes.
                    XmlElement xmlElement2 = doc.CreateElement("CARGOITEM");
                    this.AddTagValue(ref xmlElement2, ref doc, "CODE", current.s_cargo_code);
                    this.AddTagValue(ref xmlElement2, ref doc, "TYPE", current.s_cargo_type);
                    this.AddTagValue(ref xmlElement2, ref doc, "DESC", current.s_cargo_desc);
                    this.AddTagValue(ref xmlElement2, ref doc, "DISC_DWT", current.d_disc_dwt.ToString());
                    this.AddTagValue(ref xmlElement2, ref doc, "DISC_MWT", current.d_disc_mwt.ToString());
                    this.AddTagValue(ref xmlElement2, ref doc, "DISC_45", current.d_disc_45.ToString());
                    this.AddTagValue(ref xmlElement2, ref doc, "LOAD_DWT", current.d_load_dwt.ToString());
                    this.AddTagValue(ref xmlElement2, ref doc, "LOAD_MWT", current.d_load_mwt.ToString());
                    this.AddTagValue(ref xmlElement2, ref doc, "LOAD_45", current.d_load_45.ToString());
                    this.AddTagValue(ref xmlElement2, ref doc, "LOAD_OWNER", current.s_load_owner);
                    this.AddTagValue(ref xmlElement2, ref doc, "DISC_OWNER", current.s_disc_owner);
                    this.AddTagValue(ref xmlElement2, ref doc, "IS_DG", current.b_is_dg.ToString());
                    this.AddTagValue(ref xmlElement2, ref doc, "DG_CODE", current.s_dg_code);
                    xmlElement.AppendChild(xmlElement2);
                }
                parentNode.AppendChild(xmlElement);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "SetCargoItmInfo -" + ex.Message;
            }
            return result;
        }
        /// <summary>
        /// Appends one empty CARGO element straight to parentNode per call. SetExBookingInfo calls
        /// it once per cargo entry, so the number of CARGO elements equals the length of that list.
        /// </summary>
        public bool SetCargoInfo_EX(ref XmlDocument doc, ref System.Xml.XmlElement parentNode, CargoInfo c, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                XmlElement child = doc.CreateElement("CARGO");
                parentNode.AppendChild(child);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "SetCargoInfo -" + ex.Message;
            }
            return result;
        }
        /// <summary>
        /// One SHIFT_CARGO_INFO entry with cargo type, shift date, quantity, deck and category,
        /// then a MACHINE element for each entry in machineLst. The machine results are not
        /// checked.
        /// </summary>
        public bool SetShiftCargoInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ShiftCargo s, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                XmlElement xmlElement = doc.CreateElement("SHIFT_CARGO_INFO");
                this.AddTagValue(ref xmlElement, ref doc, "CARGO_TYPE", s.cargoInfo.s_cargo_type);
                this.AddTagValue(ref xmlElement, ref doc, "DATE", s.s_shiftDate);
                this.AddTagValue(ref xmlElement, ref doc, "QTY", s.d_shiftQty.ToString());
                this.AddTagValue(ref xmlElement, ref doc, "DECK", s.s_deck);
                this.AddTagValue(ref xmlElement, ref doc, "CATEGORY", s.s_shiftCat);
                // s2 is a foreach iteration variable and cannot be passed by ref, so the call
                // below resolves to the by-value SetMachineInfo, which writes only TYPE.
                foreach (MachineInfo s2 in s.machineLst)
                {
                    this.SetMachineInfo(ref doc, ref xmlElement, s2, ref ErrMsg);
                }
                parentNode.AppendChild(xmlElement);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "SetShiftCargoInfo -" + ex.Message;
            }
            return result;
        }

        #region "TRADER_INFO"
        /// <summary>
        /// Writes the full party record as TRADER_INFO: type, code, name, four address lines,
        /// phone, fax and the account holder code as AUTHCODE. SetScnInfo calls it once per party,
        /// so several TRADER_INFO siblings appear in a row, told apart only by TYPE.
        /// </summary>
        public bool SetTraderInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref Partner p, ref string ErrMsg)
        {
            bool flag = false;
            try
            {
                XmlElement parentNode1 = doc.CreateElement("TRADER_INFO");
                this.AddTagValue(ref parentNode1, ref doc, "TYPE", p.sType);
                this.AddTagValue(ref parentNode1, ref doc, "CODE", p.code);
                this.AddTagValue(ref parentNode1, ref doc, "NAME", p.name);
                this.AddTagValue(ref parentNode1, ref doc, "ADD1", p.addr1);
                this.AddTagValue(ref parentNode1, ref doc, "ADD2", p.addr2);
                this.AddTagValue(ref parentNode1, ref doc, "ADD3", p.addr3);
                this.AddTagValue(ref parentNode1, ref doc, "ADD4", p.addr4);
                this.AddTagValue(ref parentNode1, ref doc, "TEL", p.tel);
                this.AddTagValue(ref parentNode1, ref doc, "FAX", p.fax);
                this.AddTagValue(ref parentNode1, ref doc, "AUTHCODE", p.acctHolderCode);
                parentNode.AppendChild(parentNode1);
                flag = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "SetTraderInfo -" + ex.Message;
            }
            return flag;
        }
        /// <summary>
        /// Short party block whose element name comes from sNode, such as EXPORTER or CONSIGNEE.
        /// Only the name and the first address line are written, the latter as ADDRESS. sNode must
        /// be a valid XML name, or CreateElement throws and ErrMsg is set.
        /// </summary>
        public bool SetTraderInfo_EX(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref Partner p, ref string ErrMsg, string sNode)
        {
            bool flag = false;

            try
            {
                XmlElement element = doc.CreateElement(sNode);
                this.AddTagValue(ref element, ref doc, "NAME", p.name);
                this.AddTagValue(ref element, ref doc, "ADDRESS", p.addr1);
                parentNode.AppendChild(element);
                flag = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "SetTraderInfo -" + ex.Message;
            }

            return flag;
        }
        #endregion


        /// <summary>
        /// APPLICANT block with company, name, IC and phone; many of the application-level methods
        /// below call it at or near the end of their content.
        /// </summary>
        public bool SetApplicantInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref ApplicantInfo a, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                XmlElement xmlElement = doc.CreateElement("APPLICANT");
                this.AddTagValue(ref xmlElement, ref doc, "COMPANY", a.company);
                this.AddTagValue(ref xmlElement, ref doc, "NAME", a.name);
                this.AddTagValue(ref xmlElement, ref doc, "IC", a.ic);
                this.AddTagValue(ref xmlElement, ref doc, "PHONE", a.phone);
                parentNode.AppendChild(xmlElement);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "SetApplicantInfo -" + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// HAULIER_INFO with code, name, two trailer numbers, driver and driver IC; the gate pass
        /// writes it just before APPLICANT.
        /// </summary>
        public bool SetHaulierInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref HaulierInfo h, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                XmlElement xmlElement = doc.CreateElement("HAULIER_INFO");
                this.AddTagValue(ref xmlElement, ref doc, "CODE", h.Code);
                this.AddTagValue(ref xmlElement, ref doc, "NAME", h.Name);
                this.AddTagValue(ref xmlElement, ref doc, "TRAILER_1", h.Trailer_1);
                this.AddTagValue(ref xmlElement, ref doc, "TRAILER_2", h.Trailer_2);
                this.AddTagValue(ref xmlElement, ref doc, "DRIVER", h.Driver);
                this.AddTagValue(ref xmlElement, ref doc, "DRIVER_IC", h.DriverIC);
                parentNode.AppendChild(xmlElement);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "SetHaulierInfo -" + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Assembles a full SCN application directly under parentNode in this order: the SCN
        /// number, TRADER_INFO for sa, for sa2 when present, for psa, charterer and owner, then
        /// ENTRY_POINT, SCN_VESSEL, CARGO and ARRIVAL. Each step's result is checked, and the first
        /// failure stops the chain with false and keeps that helper's ErrMsg. Elements already
        /// written stay in parentNode, so on false the parent holds a partial application.
        /// </summary>
        public bool SetScnInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref ApplySCN w, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                // The SCN number is written as a bare leaf before any party block.
                this.AddTagValue(ref parentNode, ref doc, "SCN", w.scnInfo.scnNo);
                if (!this.SetTraderInfo(ref doc, ref parentNode, ref w.sa, ref ErrMsg))
                {
                    result = false;
                    return result;
                }
                // sa2 is optional: its block is written only when its code differs from the empty
                // string, while the other parties are written whenever the chain reaches them.
                if (w.sa2.code != "")
                {
                    if (!this.SetTraderInfo(ref doc, ref parentNode, ref w.sa2, ref ErrMsg))
                    {
                        result = false;
                        return result;
                    }
                }
                // From here the checks nest instead of returning early, with the same effect: each
                // later block is attempted only if the one before it succeeded.
                if (!this.SetTraderInfo(ref doc, ref parentNode, ref w.psa, ref ErrMsg))
                {
                    result = false;
                }
                else
                {
                    if (!this.SetTraderInfo(ref doc, ref parentNode, ref w.charterer, ref ErrMsg))
                    {
                        result = false;
                    }
                    else
                    {
                        if (!this.SetTraderInfo(ref doc, ref parentNode, ref w.owner, ref ErrMsg))
                        {
                            result = false;
                        }
                        else
                        {
                            if (!this.SetEntryPointInfo(ref doc, ref parentNode, ref w.scnInfo, ref ErrMsg))
                            {
                                result = false;
                            }
                            else
                            {
                                if (!this.SetSCNVessel(ref doc, ref parentNode, ref w.scnInfo, ref ErrMsg))
                                {
                                    result = false;
                                }
                                else
                                {
                                    if (!this.SetCargoItmInfo(ref doc, ref parentNode, ref w.scnInfo.cargo, ref ErrMsg))
                                    {
                                        result = false;
                                    }
                                    else
                                    {
                                        if (!this.SetPOPInfo(ref doc, ref parentNode, ref w.scnInfo.portOprtLst, ref ErrMsg))
                                        {
                                            result = false;
                                        }
                                        else
                                        {
                                            result = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only exceptions thrown outside the helpers land here, such as when reading w
                // itself fails; helper failures come back as false with their own message.
                ErrMsg = ex.TargetSite + " -" + ex.Message;
            }
            return result;
        }
        /// <summary>
        /// Writes a vessel's VESSEL_INFO and VESSEL_MEASURE directly as siblings under parentNode,
        /// without the SCN_VESSEL wrapper or tugboats that SetSCNVessel adds. The measure block is
        /// tried only if the info block succeeded, and VESSEL_INFO stays in parentNode if only the
        /// measures fail.
        /// </summary>
        public bool SetStatusVslInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref ApplyVessel w, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                if (!this.SetVesselInfo(ref doc, ref parentNode, ref w.vslInfo, ref ErrMsg))
                {
                    result = false;
                }
                else
                {
                    if (!this.SetVesselMeasureInfo(ref doc, ref parentNode, ref w.vslInfo.vslMeasure, ref ErrMsg))
                    {
                        result = false;
                    }
                    else
                    {
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrMsg = ex.TargetSite + " -" + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Builds a gate pass under parentNode in this order: SMK_INFO, SCN, EIRNO, YARD_LOC,
        /// EXPIRY_ON, INOUT_INFO, CONTAINER, HAULIER_INFO, APPLICANT. The block helpers' results
        /// are not checked, so a failing block is left out while this method still returns true.
        /// ErrMsg then holds the message of the last block that failed, because each failure
        /// overwrites it.
        /// </summary>
        public bool SetGatePassInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref ApplyGatepass app, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                this.SetSMKInfo(ref doc, ref parentNode, ref app.smkInfo, ref ErrMsg);
                this.AddTagValue(ref parentNode, ref doc, "SCN", app.scnInfo.scnNo);
                this.AddTagValue(ref parentNode, ref doc, "EIRNO", app.s_eirNo);
                this.AddTagValue(ref parentNode, ref doc, "YARD_LOC", app.Yard_loc);
                this.AddTagValue(ref parentNode, ref doc, "EXPIRY_ON", app.expiry_on);
                // The whole application is passed because SetInOutInfo reads its in/out fields
                // directly.
                this.SetInOutInfo(ref doc, ref parentNode, ref app, ref ErrMsg);
                this.SetContainerInfo_GP(ref doc, ref parentNode, ref app.contInfo, ref ErrMsg);
                this.SetHaulierInfo(ref doc, ref parentNode, ref app.haulierInfo, ref ErrMsg);
                this.SetApplicantInfo(ref doc, ref parentNode, ref app.applicant, ref ErrMsg);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = ex.TargetSite + " -" + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Container inspection request: SA code, SCN, REQ_TYPE, one CONTAINER per entry in
        /// contLst, the REQUEST_FOR section and APPLICANT. Req_Type is written as a leaf and also
        /// passed to SetReqInfo, where it chooses which request section is filled, so the two
        /// agree.
        /// </summary>
        public bool SetContInspectionInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref ApplyContInspection app, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                // Only the code of the SA party is written, as a bare leaf, whereas SetScnInfo
                // writes full TRADER_INFO blocks.
                this.AddTagValue(ref parentNode, ref doc, "SA", app.sa.code);
                this.AddTagValue(ref parentNode, ref doc, "SCN", app.scn.scnNo);
                this.AddTagValue(ref parentNode, ref doc, "REQ_TYPE", app.Req_Type);
                // cont is a foreach variable and is passed by value; an empty contLst simply
                // yields no CONTAINER elements.
                foreach (ContainerInfo cont in app.contLst)
                {
                    this.SetContainerInfo_CI(ref doc, ref parentNode, cont, ref ErrMsg);
                }
                this.SetReqInfo(ref doc, ref parentNode, app, ref ErrMsg, app.Req_Type);
                this.SetApplicantInfo(ref doc, ref parentNode, ref app.applicant, ref ErrMsg);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = ex.TargetSite + " -" + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Application-level overload: SA, SCN, one SHIFT_CARGO_INFO per entry in shiftLst, then
        /// APPLICANT. The call inside the loop resolves to the ShiftCargo overload because shift is
        /// passed without ref.
        /// </summary>
        public bool SetShiftCargoInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref ApplyShiftCargo app, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                this.AddTagValue(ref parentNode, ref doc, "SA", app.sa.code);
                this.AddTagValue(ref parentNode, ref doc, "SCN", app.scnInfo.scnNo);
                foreach (ShiftCargo shift in app.shiftLst)
                {
                    // A failing entry is left out and the loop moves on, since the inner result is
                    // not checked.
                    this.SetShiftCargoInfo(ref doc, ref parentNode, shift, ref ErrMsg);
                }
                this.SetApplicantInfo(ref doc, ref parentNode, ref app.applicant, ref ErrMsg);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = ex.TargetSite + " -" + ex.Message;
            }
            return result;
        }
        /// <summary>
        /// Container status change. The containers come first, then APPLICANT, then SCN_NO,
        /// REQUIRED_ON, CHANGE_STATUS and CHARGE_ACC, which differs from the other application
        /// builders, where header leaves come first. The order is fixed by the call sequence below.
        /// </summary>
        public bool SetChangeContStatusInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref ApplyChangeContStatus app, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                // Each container goes through SetContainerInfo_CS by value; if one fails, it is
                // skipped and the loop continues.
                foreach (ContainerInfo cont in app.contLst)
                {
                    this.SetContainerInfo_CS(ref doc, ref parentNode, cont, ref ErrMsg);
                }
                this.SetApplicantInfo(ref doc, ref parentNode, ref app.applicant, ref ErrMsg);
                this.AddTagValue(ref parentNode, ref doc, "SCN_NO", app.scnInfo.scnNo);
                this.AddTagValue(ref parentNode, ref doc, "REQUIRED_ON", app.required_on);
                this.AddTagValue(ref parentNode, ref doc, "CHANGE_STATUS", app.s_Change_status);
                this.AddTagValue(ref parentNode, ref doc, "CHARGE_ACC", app.payInfo.s_ChargeToAcct);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = ex.TargetSite + " -" + ex.Message;
            }
            return result;
        }
        /// <summary>
        /// Export booking: IED_NO, the registration number and date, SCN, EXPORTER and CONSIGNEE
        /// short party blocks, one empty CARGO per cargo entry, one CONTAINER per container entry,
        /// then APPLICANT.
        /// </summary>
        public bool SetExBookingInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref ApplyExportBooking app, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                this.AddTagValue(ref parentNode, ref doc, "IED_NO", app.ied_no);
                this.AddTagValue(ref parentNode, ref doc, "REGNO", app.smkInfo.s_regNo);
                // d_regDate is passed straight to AddTagValue, so it must already be text; no date
                // formatting is applied here.
                this.AddTagValue(ref parentNode, ref doc, "REGON", app.smkInfo.d_regDate);
                this.AddTagValue(ref parentNode, ref doc, "SCN", app.scnInfo.scnNo);
                this.SetTraderInfo_EX(ref doc, ref parentNode, ref app.exporter, ref ErrMsg, "EXPORTER");
                this.SetTraderInfo_EX(ref doc, ref parentNode, ref app.consignee, ref ErrMsg, "CONSIGNEE");
                foreach (CargoInfo cargo in app.cargoInfoLst)
                {
                    this.SetCargoInfo_EX(ref doc, ref parentNode, cargo, ref ErrMsg);
                }
                foreach (ContainerInfo cont in app.contInfoLst)
                {
                    this.SetContainerInfo_EX(ref doc, ref parentNode, cont, ref ErrMsg);
                }
                this.SetApplicantInfo(ref doc, ref parentNode, ref app.applicant, ref ErrMsg);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = ex.TargetSite + " -" + ex.Message;
            }
            return result;
        }
        /// <summary>
        /// Application-level overload: SA, SCN, the SHIFTING_INFO block from app.shiftVessel, then
        /// APPLICANT. The inner call resolves to the other overload because its argument is a
        /// ShiftingVslInfo.
        /// </summary>
        public bool SetShiftingVslInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref ApplyShiftingVsl app, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                this.AddTagValue(ref parentNode, ref doc, "SA", app.sa.code);
                this.AddTagValue(ref parentNode, ref doc, "SCN", app.scnInfo.scnNo);
                this.SetShiftingVslInfo(ref doc, ref parentNode, ref app.shiftVessel, ref ErrMsg);
                this.SetApplicantInfo(ref doc, ref parentNode, ref app.applicant, ref ErrMsg);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = ex.TargetSite + " -" + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// A berth booking has no block of its own: SA, SCN and the requested berth are written as
        /// leaves, followed by APPLICANT.
        /// </summary>
        public bool SetBookBerthInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref BookingBerth app, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                this.AddTagValue(ref parentNode, ref doc, "SA", app.sa.code);
                this.AddTagValue(ref parentNode, ref doc, "SCN", app.scnInfo.scnNo);
                this.AddTagValue(ref parentNode, ref doc, "REQ_BERTH", app.s_RequestedBerth);
                this.SetApplicantInfo(ref doc, ref parentNode, ref app.applicant, ref ErrMsg);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = ex.TargetSite + " -" + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Gang booking: SA, SCN, the account to charge, tally clerk and booking date, one GANG per
        /// required gang in index order, then APPLICANT.
        /// </summary>
        public bool SetBookGangInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref BookingGang app, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                this.AddTagValue(ref parentNode, ref doc, "SA", app.sa.code);
                this.AddTagValue(ref parentNode, ref doc, "SCN", app.scnInfo.scnNo);
                this.AddTagValue(ref parentNode, ref doc, "CHARGE_TO_ACC", app.payInfo.s_ChargeToAcct);
                this.AddTagValue(ref parentNode, ref doc, "TALLY_CLERK", app.s_TallyClerk);
                this.AddTagValue(ref parentNode, ref doc, "BOOK_DATE", app.s_BookDate);
                for (int i = 0; i < app.requiredGangLst.Count; i++)
                {
                    // Item(i) is copied into a local because a method's return value cannot be
                    // passed by ref.
                    GangInfo gang = app.requiredGangLst.Item(i);
                    this.SetGangInfo(ref doc, ref parentNode, ref gang, ref ErrMsg);
                }
                this.SetApplicantInfo(ref doc, ref parentNode, ref app.applicant, ref ErrMsg);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = ex.TargetSite + " -" + ex.Message;
            }
            return result;
        }
        /// <summary>
        /// Water booking: header leaves including SERVICE_TYPE and BOOK_DATE, one WATER per entry
        /// in requiredWaterLst, then APPLICANT. The loop runs to Count, so an empty list writes no
        /// WATER elements.
        /// </summary>
        public bool SetBookWaterInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref BookingWater app, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                this.AddTagValue(ref parentNode, ref doc, "SA", app.sa.code);
                this.AddTagValue(ref parentNode, ref doc, "SCN", app.scnInfo.scnNo);
                this.AddTagValue(ref parentNode, ref doc, "CHARGE_TO_ACC", app.payInfo.s_ChargeToAcct);
                this.AddTagValue(ref parentNode, ref doc, "SERVICE_TYPE", app.s_SvrType);
                this.AddTagValue(ref parentNode, ref doc, "BOOK_DATE", app.s_bookDate);
                for (int i = 0; i < app.requiredWaterLst.Count; i++)
                {
                    // Copied into a local for the same reason as in the gang loop: the ref
                    // parameter needs a variable.
                    WaterInfo water = app.requiredWaterLst.Item(i);
                    this.SetWaterInfo(ref doc, ref parentNode, ref water, ref ErrMsg);
                }
                this.SetApplicantInfo(ref doc, ref parentNode, ref app.applicant, ref ErrMsg);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = ex.TargetSite + " -" + ex.Message;
            }
            return result;
        }
        /// <summary>
        /// Pilot booking: SA, SCN and CHARGE_TO_ACC, then the five pilot leaves that SetPilotInfo
        /// writes straight into parentNode, then APPLICANT. The result is one flat run of leaves
        /// followed by the applicant block.
        /// </summary>
        public bool SetBookPilotInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref BookingPilot app, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                this.AddTagValue(ref parentNode, ref doc, "SA", app.sa.code);
                this.AddTagValue(ref parentNode, ref doc, "SCN", app.scnInfo.scnNo);
                this.AddTagValue(ref parentNode, ref doc, "CHARGE_TO_ACC", app.payInfo.s_ChargeToAcct);

                this.SetPilotInfo(ref doc, ref parentNode, ref app, ref ErrMsg);

                this.SetApplicantInfo(ref doc, ref parentNode, ref app.applicant, ref ErrMsg);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = ex.TargetSite + " -" + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Machinery booking: header leaves, a full MACHINE per entry, then APPLICANT.
        /// </summary>
        public bool SetBookMachineInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref BookingMachinery app, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                this.AddTagValue(ref parentNode, ref doc, "SA", app.sa.code);
                this.AddTagValue(ref parentNode, ref doc, "SCN", app.scnInfo.scnNo);
                this.AddTagValue(ref parentNode, ref doc, "CHARGE_TO_ACC", app.payInfo.s_ChargeToAcct);
                this.AddTagValue(ref parentNode, ref doc, "BOOK_DATE", app.s_bookDate);
                for (int i = 0; i < app.MachineryLst.Count; i++)
                {
                    MachineInfo machine = app.MachineryLst.Item(i);
                    // Passing machine with ref selects the overload that writes all machine fields
                    // rather than TYPE alone.
                    this.SetMachineInfo(ref doc, ref parentNode, ref machine, ref ErrMsg);
                }
                this.SetApplicantInfo(ref doc, ref parentNode, ref app.applicant, ref ErrMsg);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = ex.TargetSite + " -" + ex.Message;
            }
            return result;
        }
        /// <summary>
        /// Food booking laid out like the water booking but without a service type: header leaves,
        /// one FOOD per entry, then APPLICANT.
        /// </summary>
        public bool SetBookFoodInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref BookingFood app, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                this.AddTagValue(ref parentNode, ref doc, "SA", app.sa.code);
                this.AddTagValue(ref parentNode, ref doc, "SCN", app.scnInfo.scnNo);
                this.AddTagValue(ref parentNode, ref doc, "CHARGE_TO_ACC", app.payInfo.s_ChargeToAcct);
                this.AddTagValue(ref parentNode, ref doc, "BOOK_DATE", app.s_bookDate);
                for (int i = 0; i < app.requiredFoodLst.Count; i++)
                {
                    FoodInfo food = app.requiredFoodLst.Item(i);
                    this.SetFoodInfo(ref doc, ref parentNode, ref food, ref ErrMsg);
                }
                this.SetApplicantInfo(ref doc, ref parentNode, ref app.applicant, ref ErrMsg);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = ex.TargetSite + " -" + ex.Message;
            }
            return result;
        }
        /// <summary>
        /// Export shipping instruction: SA, SCN, PREPARED_ON, then a CONTAINER per entry in the SKE
        /// layout, so each carries EXPORTER and no SHIPSTOW. No APPLICANT block is written.
        /// </summary>
        public bool SetInstructionSKEInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref SK app, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                this.AddTagValue(ref parentNode, ref doc, "SA", app.SA.code);
                this.AddTagValue(ref parentNode, ref doc, "SCN", app.scnInfo.scnNo);
                this.AddTagValue(ref parentNode, ref doc, "PREPARED_ON", app.Prepared_on);
                // Container results are not checked, so the method returns true even if some
                // containers fail.
                for (int i = 0; i < app.Cont.Count; i++)
                {
                    ContainerInfo contInfo = app.Cont.Item(i);
                    this.SetContainerInfo_SK(ref doc, ref parentNode, contInfo, ref ErrMsg, "SKE");
                }
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = ex.TargetSite + " -" + ex.Message;
            }
            return result;
        }
        /// <summary>
        /// Same as the SKE instruction, except that the containers use the SKI layout, which adds
        /// IMPORTER and SHIPSTOW.
        /// </summary>
        public bool SetInstructionSKIDSInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref SK app, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                this.AddTagValue(ref parentNode, ref doc, "SA", app.SA.code);
                this.AddTagValue(ref parentNode, ref doc, "SCN", app.scnInfo.scnNo);
                this.AddTagValue(ref parentNode, ref doc, "PREPARED_ON", app.Prepared_on);
                for (int i = 0; i < app.Cont.Count; i++)
                {
                    ContainerInfo contInfo = app.Cont.Item(i);
                    this.SetContainerInfo_SK(ref doc, ref parentNode, contInfo, ref ErrMsg, "SKI");
                }
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = ex.TargetSite + " -" + ex.Message;
            }
            return result;
        }
        /// <summary>
        /// Stuffing instruction: SA, consignee, stuffing date, SCN, preparation date and
        /// destination as leaves, then a STUFF element per entry in CStuff. No APPLICANT block is
        /// written.
        /// </summary>
        public bool SetInstructionStuffInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref Stuff app, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                this.AddTagValue(ref parentNode, ref doc, "SA", app.SA.code);
                this.AddTagValue(ref parentNode, ref doc, "CONSIGNEE", app.Consignee);
                this.AddTagValue(ref parentNode, ref doc, "STUFF_DATE", app.Stuff_Date);
                this.AddTagValue(ref parentNode, ref doc, "SCN", app.scnInfo.scnNo);
                this.AddTagValue(ref parentNode, ref doc, "PREPARED_ON", app.Prepared_on);
                this.AddTagValue(ref parentNode, ref doc, "DESTINATION", app.Dest);
                for (int i = 0; i < app.CStuff.Count; i++)
                {
                    StuffInfo stufInfo = app.CStuff.Item(i);
                    this.SetStuffInfo(ref doc, ref parentNode, ref stufInfo, ref ErrMsg, "ST");
                }
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = ex.TargetSite + " -" + ex.Message;
            }
            return result;
        }
        /// <summary>
        /// Counterpart of SetInstructionStuffInfo that reads Unstuff_Date and writes UNSTUFF
        /// elements carrying PL_NO instead of IED_NO; the same Stuff type serves both.
        /// </summary>
        public bool SetInstructionUnstuffInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref Stuff app, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                this.AddTagValue(ref parentNode, ref doc, "SA", app.SA.code);
                this.AddTagValue(ref parentNode, ref doc, "CONSIGNEE", app.Consignee);
                this.AddTagValue(ref parentNode, ref doc, "UNSTUFF_DATE", app.Unstuff_Date);
                this.AddTagValue(ref parentNode, ref doc, "SCN", app.scnInfo.scnNo);
                this.AddTagValue(ref parentNode, ref doc, "PREPARED_ON", app.Prepared_on);
                this.AddTagValue(ref parentNode, ref doc, "DESTINATION", app.Dest);
                for (int i = 0; i < app.CStuff.Count; i++)
                {
                    StuffInfo stufInfo = app.CStuff.Item(i);
                    this.SetStuffInfo(ref doc, ref parentNode, ref stufInfo, ref ErrMsg, "UST");
                }
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = ex.TargetSite + " -" + ex.Message;
            }
            return result;
        }
        /// <summary>
        /// Crane sequence instruction: SA, SCN, PREPARED_ON and NO_OF_CRANE, then a CRANE element
        /// per work line. NO_OF_CRANE is the caller's value and is not checked against the number
        /// of entries.
        /// </summary>
        public bool SetInstructionCraneInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref CraneSequence app, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                this.AddTagValue(ref parentNode, ref doc, "SA", app.SA.code);
                this.AddTagValue(ref parentNode, ref doc, "SCN", app.scnInfo.scnNo);
                this.AddTagValue(ref parentNode, ref doc, "PREPARED_ON", app.Prepared_on);
                this.AddTagValue(ref parentNode, ref doc, "NO_OF_CRANE", app.No_of_crane.ToString());
                for (int i = 0; i < app.Crane.Count; i++)
                {
                    CraneInfo crane = app.Crane.Item(i);
                    this.SetCraneInfo(ref doc, ref parentNode, ref crane, ref ErrMsg);
                }
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = ex.TargetSite + " -" + ex.Message;
            }
            return result;
        }


        /// <summary>
        /// SIMULTANEOUS gets only SCN and BERTH. The SIMULTANEOUS_INFO entries and APPLICANT go to
        /// parentNode, and SIMULTANEOUS is attached after them, so the parent's new children run:
        /// the info entries, APPLICANT, SIMULTANEOUS.
        /// </summary>
        public bool SetST(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref BookSimultaneous st, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                // Created first but attached last; its SCN and BERTH come from st itself rather
                // than from an SCN record.
                XmlElement xmlElement = doc.CreateElement("SIMULTANEOUS");
                this.AddTagValue(ref xmlElement, ref doc, "SCN", st.s_Scn_no);
                this.AddTagValue(ref xmlElement, ref doc, "BERTH", st.s_Berth);
                for (int i = 0; i < st.requiredSTLst.Count; i++)
                {
                    SimultaneousInfo simInfo = st.requiredSTLst.Item(i);
                    this.SetSTInfo(ref doc, ref parentNode, ref simInfo, ref ErrMsg);
                }
                this.SetApplicantInfo(ref doc, ref parentNode, ref st.applicant, ref ErrMsg);
                parentNode.AppendChild(xmlElement);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "SetST -" + ex.Message;
            }
            return result;
        }
        /// <summary>
        /// One SIMULTANEOUS_INFO entry with operation type, SDL_NO, volume, chemical, requested
        /// time and requester; b_opt_type, d_volume and chemical go through ToString.
        /// </summary>
        public bool SetSTInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref SimultaneousInfo st, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                XmlElement xmlElement = doc.CreateElement("SIMULTANEOUS_INFO");
                this.AddTagValue(ref xmlElement, ref doc, "OPT_TYPE", st.b_opt_type.ToString());
                this.AddTagValue(ref xmlElement, ref doc, "SDL_NO", st.s_sdl_no);
                this.AddTagValue(ref xmlElement, ref doc, "VOLUME", st.d_volume.ToString());
                this.AddTagValue(ref xmlElement, ref doc, "CHEMICAL", st.chemical.ToString());
                this.AddTagValue(ref xmlElement, ref doc, "REQUESTED_ON", st.s_RequiredOn);
                this.AddTagValue(ref xmlElement, ref doc, "REQUESTED_BY", st.s_RequestedBy);
                parentNode.AppendChild(xmlElement);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "SetSTInfo -" + ex.Message;
            }
            return result;
        }
        /// <summary>
        /// Same layout as SetST with OTL and OTL_INFO: OTL holds SCN and BERTH, the OTL_INFO
        /// entries and APPLICANT go to parentNode, and OTL is attached after them.
        /// </summary>
        public bool SetOTL(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref ApplyOpenTL ot, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                XmlElement xmlElement = doc.CreateElement("OTL");
                this.AddTagValue(ref xmlElement, ref doc, "SCN", ot.scn_no);
                this.AddTagValue(ref xmlElement, ref doc, "BERTH", ot.berth);
                for (int i = 0; i < ot.OTlList.Count; i++)
                {
                    // Copied into a local because the ref parameter of SetOTLInfo needs a
                    // variable.
                    OpenTL otInfo = ot.OTlList[i];
                    this.SetOTLInfo(ref doc, ref parentNode, ref otInfo, ref ErrMsg);
                }
                this.SetApplicantInfo(ref doc, ref parentNode, ref ot.applicant, ref ErrMsg);
                parentNode.AppendChild(xmlElement);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "SetOTL -" + ex.Message;
            }
            return result;
        }
        /// <summary>
        /// OTL_INFO with the OTL number, the volume through ToString, the request date and the
        /// requester.
        /// </summary>
        public bool SetOTLInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref OpenTL ot, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                XmlElement xmlElement = doc.CreateElement("OTL_INFO");
                this.AddTagValue(ref xmlElement, ref doc, "OTL_NO", ot.OTL);
                this.AddTagValue(ref xmlElement, ref doc, "VOLUME", ot.Volume.ToString());
                this.AddTagValue(ref xmlElement, ref doc, "REQUESTED_ON", ot.ReqDate);
                this.AddTagValue(ref xmlElement, ref doc, "REQUESTED_BY", ot.ReqBy);
                parentNode.AppendChild(xmlElement);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "SetOTLInfo -" + ex.Message;
            }
            return result;
        }
        /// <summary>
        /// Other-services application written straight into parentNode: SCN_NO, BERTH, one SERVICE
        /// per entry in ServiceLst, then APPLICANT.
        /// </summary>
        public bool SetOS(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref ApplyOtherService oser, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                this.AddTagValue(ref parentNode, ref doc, "SCN_NO", oser.scnInfo.scnNo);
                // BERTH comes from the first port operation's berthNo. With no port operations the
                // tag is still written, with no text. Example: operations at B1 then B2 give BERTH
                // B1.
                this.AddTagValue(ref parentNode, ref doc, "BERTH", (oser.scnInfo.portOprtLst.Count > 0) ? oser.scnInfo.portOprtLst.Item(0).berthNo : "");
                for (int i = 0; i < oser.ServiceLst.Count; i++)
                {
                    OtherSer os = oser.ServiceLst[i];
                    this.SetOSInfo(ref doc, ref parentNode, ref os, ref ErrMsg);
                }
                this.SetApplicantInfo(ref doc, ref parentNode, ref oser.applicant, ref ErrMsg);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "SetWaterInfo -" + ex.Message;
            }
            return result;
        }
        /// <summary>
        /// SERVICE entry with PPS, type, request date, start and end times, remark, location and
        /// requester, and a QUANTITY quantity/unit pair as its last child.
        /// </summary>
        public bool SetOSInfo(ref System.Xml.XmlDocument doc, ref System.Xml.XmlElement parentNode, ref OtherSer os, ref string ErrMsg)
        {
            bool result = false;
            try
            {
                XmlElement xmlElement = doc.CreateElement("SERVICE");
                this.AddTagValue(ref xmlElement, ref doc, "PPS", os.PPS);
                this.AddTagValue(ref xmlElement, ref doc, "TYPE", os.ServiceType);
                this.AddTagValue(ref xmlElement, ref doc, "REQ_DATE", os.ReqDate);
                this.AddTagValue(ref xmlElement, ref doc, "START_TIME", os.StartTime);
                this.AddTagValue(ref xmlElement, ref doc, "END_TIME", os.EndTime);
                this.AddTagValue(ref xmlElement, ref doc, "REMARK", os.ServiceRemark);
                this.AddTagValue(ref xmlElement, ref doc, "LOCATION", os.Location);
                this.AddTagValue(ref xmlElement, ref doc, "REQ_BY", os.ReqBy);
                this.SetMeasureInfo(ref doc, ref xmlElement, ref os.Quantity, "QUANTITY");
                parentNode.AppendChild(xmlElement);

                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "SetOSInfo -" + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Sets the child's text and appends it to root. Setting InnerText replaces any children
        /// child already had with a single text node. child must come from root's document, or
        /// AppendChild throws.
        /// </summary>
        public void AttachNode(ref XmlElement root, ref XmlElement child, string childInnerText)
        {
            child.InnerText = childInnerText;
            root.AppendChild(child);
        }

        /// <summary>
        /// Core leaf writer used throughout: it creates Tagname through xdoc, sets its text and
        /// appends it to parentNode after any children already there. It catches nothing, so an
        /// invalid Tagname or a parentNode from another document throws into the calling method's
        /// catch.
        /// </summary>
        public void AddTagValue(ref XmlElement parentNode, ref XmlDocument xdoc, string Tagname, string TagVal)
        {
            XmlElement node = xdoc.CreateElement(Tagname);
            // Characters such as < or & are escaped when the document is written, and a blank
            // value still produces an element.
            node.InnerText = TagVal;
            parentNode.AppendChild(node);
        }
    }
}
