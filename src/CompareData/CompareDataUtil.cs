/*
 * Builds a table of differences between two objects of the same port document type, with one row
 * for each field whose values differ. The constructor takes the caller's DataTable, adds the four
 * columns LineNo, Data, Current and Compared, and keeps the reference, so every row lands in the
 * caller's table. Each Compare method takes a "Cpr" object and a "Mth" object and walks their
 * fields through CompareValue. CompareValue adds a row through AddToCompareTB when the trimmed
 * strings differ. Nested objects go through the other Compare methods, and most lists are compared
 * only by their item counts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ra.port.DocClass;

namespace ra.port.eGatewayLib.CompareData
{
    public class CompareDataUtil
    {
        DataTable dt = new DataTable();
        /// <summary>
        /// Row counter that starts at 1 and rises by one for each row added. It is never reset, so
        /// numbering runs on across every Compare call made on one instance.
        /// </summary>
        int Line_no = 1;
        public CompareDataUtil(ref DataTable fdt)
        {
            // The caller's table is used directly rather than copied, so rows appear in it as they
            // are added.
            dt = fdt;
            SetCompareTable();
        }

        private void SetCompareTable()
        {
          // DataColumnCollection.Add throws DuplicateNameException when a column of that name
          // already exists. Passing a table that already has these columns, such as one used by an
          // earlier instance, therefore fails here.
          dt.Columns.Add("LineNo");
          dt.Columns.Add("Data");
          dt.Columns.Add("Current");
          dt.Columns.Add("Compared");
        }

        /// <summary>
        /// Spaces at either end are ignored: "ABC " against "ABC" adds no row, while "ABC" against
        /// "ABD" adds one. Both strings must be non-null, because calling Trim on null throws
        /// NullReferenceException. The first argument ends up in the Compared column and the second
        /// in Current.
        /// </summary>
        public void CompareValue(string fromCompare, string fromMatch, string FieldName)
        {
            if (fromCompare.Trim() != fromMatch.Trim()) AddToCompareTB(FieldName, fromCompare, fromMatch);
        }

        /// <summary>
        /// Each label is Type followed by a field suffix, so a Type of "Exporter" gives labels such
        /// as "Exporter Name". When either partner is null, no field is compared. Instead a single
        /// row holds Type, with "NULL" or "EXITS" for each side. Two null partners still give a
        /// row, with "NULL" on both sides.
        /// </summary>
        public void CompareTradingPartner(Partner CprPartner, Partner MthPartner, string Type)
        {
            if (CprPartner != null && MthPartner != null)
            {
                CompareValue(CprPartner.code, MthPartner.code, Type + " Code");
                CompareValue(CprPartner.name, MthPartner.name, Type + " Name");
                CompareValue(CprPartner.addr1, MthPartner.addr1, Type + " Address 1");
                CompareValue(CprPartner.addr2, MthPartner.addr2, Type + " Address 2");
                CompareValue(CprPartner.addr3, MthPartner.addr3, Type + " Address 3");
                CompareValue(CprPartner.addr4, MthPartner.addr4, Type + " Address 4");
                CompareValue(CprPartner.tel, MthPartner.tel, Type + " Tel");
                CompareValue(CprPartner.fax, MthPartner.fax, Type + " Fax");
                CompareValue(CprPartner.customCode, MthPartner.customCode, Type + " Auth. Code");
            }
            else
            {
                AddToCompareTB(Type, (CprPartner == null) ? "NULL" : "EXITS", (MthPartner == null) ? "NULL" : "EXITS");
            }
        }

        /// <summary>
        /// This method has no null branch like CompareTradingPartner's, so both applicants, and
        /// every field read from them, must be non-null.
        /// </summary>
        public void CompareApplicant(ApplicantInfo CprApp, ApplicantInfo MthApp)
        {
            CompareValue(CprApp.company, MthApp.company, "Applicant Co.");
            CompareValue(CprApp.name, MthApp.name, "Applicat Name");
            CompareValue(CprApp.ic, MthApp.ic, "Applicant IC");
            CompareValue(CprApp.phone, MthApp.phone, "Applicant Phone");
        }

        public void CompareSender(SenderInfo CprSender, SenderInfo MthSender)
        {
            CompareValue(CprSender.snrf, MthSender.snrf, "SNRF");
        }

        public void CompareAuth(Authentication CprAuth, Authentication MthAuth)
        {
            CompareValue(CprAuth.applyDate, MthAuth.applyDate, "Apply On");
        }


        public void CompareHeader(AppHeader CprHeader, AppHeader MthHeader)
        {
            // Status and remark are compared as plain trimmed strings, so the same text in a
            // different case still adds a row.
            CompareValue(CprHeader.apply_status, MthHeader.apply_status, "Apply Status");
            CompareValue(CprHeader.apply_remark, MthHeader.apply_remark, "Apply Remark");
        }

        /// <summary>
        /// Follows the same rule as CompareTradingPartner: fields are compared only when both sides
        /// exist, and otherwise one NULL/EXITS row is labelled with Type.
        /// </summary>
        public void ComparePortOperator(PortOprtInfo CprPO, PortOprtInfo MthPO, string Type)
        {
            if (CprPO != null && MthPO != null)
            {
                CompareValue(CprPO.portOprtCode, MthPO.portOprtCode, Type + " Code");
                CompareValue(CprPO.tugboatCode, MthPO.tugboatCode, Type + " Tugboat");
                CompareValue(CprPO.eta, MthPO.eta, Type + " ETA");
                CompareValue(CprPO.etd, MthPO.etd, Type + " ETD");
                CompareValue(CprPO.alongside, MthPO.alongside, Type + " ALS");
                CompareValue(CprPO.ata, MthPO.ata, Type + " ATA");
                CompareValue(CprPO.atd, MthPO.atd, Type + " ATD");
                CompareValue(CprPO.berthNo, MthPO.berthNo, Type + " Berth No.");
            }
            else
            {
                AddToCompareTB(Type, (CprPO == null) ? "NULL" : "EXITS", (MthPO == null) ? "NULL" : "EXITS");
            }
        }

        /// <summary>
        /// Quantities are compared as text produced by ToString: 5 against 5 adds nothing, while 5
        /// against 6 adds a "&lt;Type&gt; QTY" row. The unit code is compared only when CType is
        /// not "CVI".
        /// </summary>
        public void CompareUnit(UnitInfo CprUnit, UnitInfo MthUnit, string Type, string CType)
        {
            CompareValue(CprUnit.qty.ToString(), MthUnit.qty.ToString(), Type + " QTY");
            if (CType != "CVI")
                CompareValue(CprUnit.unitCode, MthUnit.unitCode, Type + " Unit");
        }
        
        /// <summary>
        /// These labels are fixed text and do not include Type. vslInfo, the four weight units and
        /// the cargo list must be non-null on both sides. For cargo, only the counts are compared
        /// and not the entries themselves.
        /// </summary>
        public void CompareSCN(SCNInfo CprScnInfo, SCNInfo MthScnInfo, string Type)
        {
            CompareValue(CprScnInfo.scnNo, MthScnInfo.scnNo, "SCN");
            CompareValue(CprScnInfo.dgOnBoard.ToString(), MthScnInfo.dgOnBoard.ToString(), "DG on Board");
            CompareValue(CprScnInfo.customStation, MthScnInfo.customStation, "Custom Station");
            CompareValue(CprScnInfo.arrivalPort, MthScnInfo.arrivalPort, "Arrival Port");
            CompareValue(CprScnInfo.lastPort, MthScnInfo.lastPort, "Last Call");
            CompareValue(CprScnInfo.nextPort, MthScnInfo.nextPort, "Next Call");
            CompareValue(CprScnInfo.finalPort, MthScnInfo.finalPort, "Final Call");
            CompareValue(CprScnInfo.regPort, MthScnInfo.regPort, "Port");
            CompareValue(CprScnInfo.entryPoint, MthScnInfo.entryPoint, "Entry Point");
            CompareValue(CprScnInfo.loadRemark, MthScnInfo.loadRemark, "Loading Remark");
            CompareValue(CprScnInfo.discRemark, MthScnInfo.discRemark, "Discharge Remark");
            CompareValue(CprScnInfo.vslInfo.vslID, MthScnInfo.vslInfo.vslID, "Vessel ID");
            CompareValue(CprScnInfo.tugboat1, MthScnInfo.tugboat1, "Tugboat ID 1");
            CompareValue(CprScnInfo.tugboat2, MthScnInfo.tugboat2, "Tugboat ID 2");
            CompareValue(CprScnInfo.tugboat3, MthScnInfo.tugboat3, "Tugboat ID 3");
            CompareValue(CprScnInfo.vslInfo.voyageNo, MthScnInfo.vslInfo.voyageNo, "Voyage No.");
            CompareValue(CprScnInfo.loadDwt.qty.ToString(), MthScnInfo.loadDwt.qty.ToString(), "Loading DWT");
            CompareValue(CprScnInfo.discDwt.qty.ToString(), MthScnInfo.discDwt.qty.ToString(), "Discharge DWT");
            CompareValue(CprScnInfo.loadMwt.qty.ToString(), MthScnInfo.loadMwt.qty.ToString(), "Loading MWT");
            CompareValue(CprScnInfo.discMwt.qty.ToString(), MthScnInfo.discMwt.qty.ToString(), "Discharge MWT");
            CompareValue(CprScnInfo.cargo.Count.ToString(), MthScnInfo.cargo.Count.ToString(), "Cargo QTY");
        }

        /// <summary>
        /// Pairs every Mth entry with every Cpr entry that has the same sType, isCont and isLoad.
        /// An entry with no partner in the other list adds no row. If several entries share a key,
        /// every pairing is compared, so rows can multiply. For example, a non-load "PG" entry with
        /// qty 10 in Mth, against the same key with qty 12 in Cpr, gives the row "Disembark
        /// Passenger" with Current 10 and Compared 12.
        /// </summary>
        public void CompareLoadDisc(LoadDiscQtyLst CprApp, LoadDiscQtyLst MthApp)
        {
            LoadDiscQty Cpr;
            LoadDiscQty Mth;
            string StrLoadType = "";
            for (int i = 0; i < MthApp.Count; i++)
            {
                Mth = MthApp.Item(i);
                for (int j = 0; j < CprApp.Count; j++)
                {
                    Cpr = CprApp.Item(j);
                    // Because isLoad must already be equal here, the test below comes down to
                    // whether this pair is a non-load pair.
                    if (Mth.sType == Cpr.sType && Mth.isCont == Cpr.isCont && Mth.isLoad == Cpr.isLoad)
                    {
                        // Any entry that is not a load is labelled as discharge or disembark.
                        // Every load entry is labelled as loading or embark.
                        if (Cpr.isLoad == false && Mth.isLoad == false)
                        {
                            if (Mth.sType == "PG")
                                StrLoadType = "Disembark";
                            else
                                StrLoadType = "Discharge";
                        }
                        else
                        {
                            if (Mth.sType == "PG")
                                StrLoadType = "Embark";
                            else
                                StrLoadType = "Loading";
                        }
                        // Only these six type codes produce a row. Any other sType is matched but
                        // adds nothing. The codes "20", "40" and "45" map to the container size
                        // labels.
                        switch (Mth.sType)
                        {
                            case "AN":
                                CompareValue(Cpr.iQty.ToString(), Mth.iQty.ToString(), StrLoadType + " Animal");
                                break;
                            case "VH":
                                CompareValue(Cpr.iQty.ToString(), Mth.iQty.ToString(), StrLoadType + " Vehicle");
                                break;
                            case "PG":
                                CompareValue(Cpr.iQty.ToString(), Mth.iQty.ToString(), StrLoadType + " Passenger");
                                break;
                            case "20":
                                CompareValue(Cpr.iQty.ToString(), Mth.iQty.ToString(), StrLoadType + " 20 Foot");
                                break;
                            case "40":
                                CompareValue(Cpr.iQty.ToString(), Mth.iQty.ToString(), StrLoadType + " 40 Foot");
                                break;
                            case "45":
                                CompareValue(Cpr.iQty.ToString(), Mth.iQty.ToString(), StrLoadType + " 45 Foot");
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Type only decides how many fields are checked: "CVI" skips vessel type, registration
        /// date and ship flag. The labels do not include Type.
        /// </summary>
        public void CompareVsl(VesselInfo CprVslInfo, VesselInfo MthVslInfo, string Type)
        {
            CompareValue(CprVslInfo.vslID, MthVslInfo.vslID, "Vessel ID");
            CompareValue(CprVslInfo.vslName, MthVslInfo.vslName, "Vessel Name");
            CompareValue(CprVslInfo.shipClass, MthVslInfo.shipClass, "Ship Class");
            CompareValue(CprVslInfo.shipType, MthVslInfo.shipType, "Ship Type");
            CompareValue(CprVslInfo.shipSubType, MthVslInfo.shipSubType, "Ship Sub Type");
            CompareValue(CprVslInfo.nationality, MthVslInfo.nationality, "Nationality");
            CompareValue(CprVslInfo.regPort, MthVslInfo.regPort, "Reg Port");
            CompareValue(CprVslInfo.callSign, MthVslInfo.callSign, "Call Sign");
            CompareValue(CprVslInfo.yearBuild.ToString(), MthVslInfo.yearBuild.ToString(), "Year of Build");
            if (Type != "CVI")
            {
                CompareValue(CprVslInfo.vslType, MthVslInfo.vslType, "Vessel Type");
                // Both sides go through the same conversion and the same day, month and year
                // format before being compared. Two values on the same day but at different times
                // therefore add no row.
                CompareValue(Utility.ConvertStrToDateTime(CprVslInfo.regDate).ToString("dd/MMM/yyyy"),Utility.ConvertStrToDateTime(MthVslInfo.regDate).ToString("dd/MMM/yyyy"), "Reg Date");
                CompareValue(CprVslInfo.shipFlag, MthVslInfo.shipFlag, "Ship Flag");
            }
        }

        /// <summary>
        /// Type is passed on as CType, so for "CVI" only the quantities of the first six measures
        /// are compared. For any other Type, all ten measures are compared, including their unit
        /// codes.
        /// </summary>
        public void CompareVslMeasure(VesselMeasure CprVslMsr, VesselMeasure MthVslMsr, string Type)
        {
            CompareUnit(CprVslMsr.grt, MthVslMsr.grt, "GRT", Type);
            CompareUnit(CprVslMsr.nrt, MthVslMsr.nrt, "NRT", Type);
            CompareUnit(CprVslMsr.loa, MthVslMsr.loa, "LOA", Type);
            CompareUnit(CprVslMsr.dwt, MthVslMsr.dwt, "DWT", Type);
            CompareUnit(CprVslMsr.dispWeight, MthVslMsr.dispWeight, "Display Weight", Type);
            CompareUnit(CprVslMsr.stdDraft, MthVslMsr.stdDraft, "Standard Draft", Type);
            if (Type != "CVI")
            {
                CompareUnit(CprVslMsr.beam, MthVslMsr.beam, "Beam", Type);
                CompareUnit(CprVslMsr.capacity, MthVslMsr.capacity, "Capacity", Type);
                CompareUnit(CprVslMsr.berthDraft, MthVslMsr.berthDraft, "Berthing Draft", Type);
                CompareUnit(CprVslMsr.afterBerthDraft, MthVslMsr.afterBerthDraft, "Draft After Berthing", Type);
            }
        }
                
        /// <summary>
        /// Partners go through CompareTradingPartner, so a missing partner gives one NULL/EXITS row
        /// rather than an exception. The units are passed an empty CType, so their unit codes are
        /// always compared. The part-status list is checked by count only.
        /// </summary>
        public void CompareContainerInfo(ContainerInfo CprContInfo, ContainerInfo MthContInfo, string Type)
        {
            CompareTradingPartner(CprContInfo.boxOperator, MthContInfo.boxOperator, "Box Operator");
            CompareTradingPartner(CprContInfo.containerAgent, MthContInfo.containerAgent, "Container Agent");
            CompareTradingPartner(CprContInfo.exporter, MthContInfo.exporter, "Exporter");

            CompareCargoInfo(CprContInfo.cargoInfo, MthContInfo.cargoInfo, "");

            CompareUnit(CprContInfo.height, MthContInfo.height, "Height", "");
            CompareUnit(CprContInfo.weight, MthContInfo.weight, "Weight", "");
            CompareUnit(CprContInfo.width, MthContInfo.width, "Width", "");

            // Only the container-level fields below carry the Type prefix. The partner and unit
            // rows above use labels of their own.
            CompareValue(CprContInfo.s_contNo, MthContInfo.s_contNo, Type + " Cont No.");
            CompareValue(CprContInfo.s_RegNo, MthContInfo.s_RegNo, Type + " Reg. No");
            CompareValue(CprContInfo.s_RegOn, MthContInfo.s_RegOn, Type + " Reg. On");
            CompareValue(CprContInfo.s_remark, MthContInfo.s_remark, Type + " Remark");
            CompareValue(CprContInfo.s_req_type, MthContInfo.s_req_type, Type + " Required Type");
            CompareValue(CprContInfo.s_SCN, MthContInfo.s_SCN, Type + " SCN");
            CompareValue(CprContInfo.s_sealNo, MthContInfo.s_sealNo, Type + " Seal No");
            CompareValue(CprContInfo.s_size, MthContInfo.s_size, Type + " Size");
            CompareValue(CprContInfo.s_status, MthContInfo.s_status, Type + " Status");
            CompareValue(CprContInfo.s_type, MthContInfo.s_type, Type + " Cont. Type");
            CompareValue(CprContInfo.s_YardLoc, MthContInfo.s_YardLoc, Type + " Yard Location");
            CompareContPartStatusLst(CprContInfo.partStatusLst, MthContInfo.partStatusLst, "");
        }

        public void CompareHaulierInfo(HaulierInfo CprHaulier, HaulierInfo MthHaulier, string Type)
        {
            CompareValue(CprHaulier.Code, MthHaulier.Code, Type + " Code");
            CompareValue(CprHaulier.Name, MthHaulier.Name, Type + " Name");
            CompareValue(CprHaulier.Trailer_1, MthHaulier.Trailer_1, Type + " Trailer 1");
            CompareValue(CprHaulier.Trailer_2, MthHaulier.Trailer_2, Type + " Trailer 2");
            CompareValue(CprHaulier.Driver, MthHaulier.Driver, Type + " Driver");
            CompareValue(CprHaulier.DriverIC, MthHaulier.DriverIC, Type + " Driver IC");
        }

        public void CompareSMKInfo(SMKInfo CprSMK, SMKInfo MthSMK, string Type)
        {
            CompareValue(CprSMK.d_regDate, MthSMK.d_regDate, Type + " Reg. Date");
            CompareValue(CprSMK.s_iid, MthSMK.s_iid, Type + " Ref/IID");
            CompareValue(CprSMK.s_regNo, MthSMK.s_regNo, Type + " Reg. No");
        }

        /// <summary>
        /// This method, like the list methods below it, compares only item counts. Two lists of
        /// equal length with different contents add no row, and each list must be non-null.
        /// </summary>
        public void CompareContainerInfoLst(ContainerInfoLst CprContLst, ContainerInfoLst MthContInfoLst, string Type)
        {
            CompareValue(CprContLst.Count.ToString(), MthContInfoLst.Count.ToString(), "Container Qty");
        }
        public void CompareShiftCargoLst(ShiftCargoLst CprCL, ShiftCargoLst MthCL, string Type)
        {
            CompareValue(CprCL.Count.ToString(), MthCL.Count.ToString(), "Shift Cargo List");
        }

        public void CompareGangInfoLst(GangInfoLst CprGL, GangInfoLst MthGL, string Type)
        {
            CompareValue(CprGL.Count.ToString(), MthGL.Count.ToString(), "Gang List");
        }

        public void CompareCraneInfoLst(CraneList CprCR, CraneList MthCR, string Type)
        {
            CompareValue(CprCR.Count.ToString(), MthCR.Count.ToString(), "Crane List");
        }

        /// <summary>
        /// The label here is the Type argument itself, so the caller chooses the row text.
        /// </summary>
        public void CompareStuffInfoLst(StuffList CprStuff, StuffList MthStuff, string Type)
        {
            CompareValue(CprStuff.Count.ToString(), MthStuff.Count.ToString(), Type);
        }

        public void CompareWaterInfoLst(WaterInfoLst CprWL, WaterInfoLst MthWL, string Type)
        {
            CompareValue(CprWL.Count.ToString(), MthWL.Count.ToString(), "Water List");
        }

        public void CompareMachineInfoLst(MachineInfoLst CprML, MachineInfoLst MthML, string Type)
        {
            CompareValue(CprML.Count.ToString(), MthML.Count.ToString(), "Machine List");
        }

        public void CompareFoodInfoLst(FoodInfoLst CprFL, FoodInfoLst MthFL, string Type)
        {
            CompareValue(CprFL.Count.ToString(), MthFL.Count.ToString(), "Food List");
        }

        public void CompareContPartStatusLst(ContPartStatusLst CprContLst, ContPartStatusLst MthContInfoLst, string Type)
        {
            CompareValue(CprContLst.Count.ToString(), MthContInfoLst.Count.ToString(), "Container Part Status");
        }

        /// <summary>
        /// The labels are fixed and Type does not appear in them. The two objects are compared
        /// field by field as trimmed strings.
        /// </summary>
        public void CompareBSInfo(BookSimultaneous bs, BookSimultaneous bs1, string Type)
        {
            CompareValue(bs.s_Scn_no, bs1.s_Scn_no, "SCN No");
            CompareValue(bs.s_Berth, bs1.s_Berth, "Berth No");
        }

        public void CompareCargoInfo(CargoInfo CprCargo, CargoInfo MthCargo, string Type)
        {
        }

        public void CompareInsFumigation(InsFumigation CprFU, InsFumigation MthFU, string Type)
        {
            CompareValue(CprFU.Haulier, MthFU.Haulier, Type + " Haulier");
            CompareValue(CprFU.Reason, MthFU.Reason, Type + " Reason");
            CompareValue(CprFU.s_Cargo_Owner, MthFU.s_Cargo_Owner, Type + " Cargo Owner");
            CompareValue(CprFU.s_Fumigate_At, MthFU.s_Fumigate_At, Type + " At");
            CompareValue(CprFU.s_Fumigate_On, MthFU.s_Fumigate_On, Type + " On");
            CompareValue(CprFU.s_Fumigate_refNo, MthFU.s_Fumigate_refNo, Type + " Ref. No");
            CompareValue(CprFU.s_Fumigated_By, MthFU.s_Fumigated_By, Type + " By");
            CompareValue(CprFU.s_Requested_By, MthFU.s_Requested_By, Type + " Request By");
        }

        public void CompareInsOpen(InsOpen CprCI, InsOpen MthCI, string Type)
        {
            CompareValue(CprCI.s_Cargo_Owner, MthCI.s_Cargo_Owner, Type + " Cargo Owner");
            CompareValue(CprCI.Reason, MthCI.Reason, Type + " Reason");
        }

        public void CompareInsPretrip(InsPretrip CprPC, InsPretrip MthPC, string Type)
        {
            CompareValue(CprPC.Haulier, MthPC.Haulier, Type + " Haulier");
            // The temperature setting is compared as text from ToString, so a different value in
            // that field adds a "<Type> Temp. Setting" row.
            CompareValue(CprPC.i_tempSetting.ToString(), MthPC.i_tempSetting.ToString(), Type + " Temp. Setting");
            CompareValue(CprPC.Reason, MthPC.Reason, Type + " Reason");
            CompareValue(CprPC.s_requestFrDate, MthPC.s_requestFrDate, Type + " From Date");
            CompareValue(CprPC.s_requestToDate, MthPC.s_requestToDate, Type + " To Date");
            CompareValue(CprPC.s_tempType, MthPC.s_tempType, Type + " Temp. Type");
        }

        public void CompareInsTransfer(InsTransfer CprTC, InsTransfer MthTC, string Type)
        {
            CompareValue(CprTC.Reason, MthTC.Reason, Type + " Reason");
            CompareValue(CprTC.s_frYard, MthTC.s_frYard, Type + " From Yard");
            CompareValue(CprTC.s_toYard, MthTC.s_toYard, Type + " To Yard");
        }

        public void CompareInsWeight(InsWeight CprWM, InsWeight MthWM, string Type)
        {
            // The port rows always use the prefix "Export", giving "Export Port Code" whatever
            // Type is passed. Only the reason row carries Type.
            ComparePortInfo(CprWM.Export, MthWM.Export, "Export");
            CompareValue(CprWM.Reason, MthWM.Reason, Type + " Reason");
        }

        public void ComparePortInfo(PortInfo CprPort, PortInfo MthPort, string Type)
        {
            CompareValue(CprPort.s_code, MthPort.s_code, Type + " Port Code");
            CompareValue(CprPort.d_descr, MthPort.d_descr, Type + " Port Desc");
        }
        
        /// <summary>
        /// Numeric positions such as Ahead, Astern and the berth marks are compared as ToString
        /// text. The labels are fixed.
        /// </summary>
        public void CompareShiftingVsl(ShiftingVslInfo CprSV, ShiftingVslInfo MthSV)
        {
            CompareValue(CprSV.ShiftingDate, MthSV.ShiftingDate, "Shifting Vessel");
            CompareValue(CprSV.Ahead.ToString(), MthSV.Ahead.ToString(), "Move Ahead");
            CompareValue(CprSV.Astern.ToString(), MthSV.Astern.ToString(), "Move Astern");
            CompareValue(CprSV.CurrBerth, MthSV.CurrBerth, "Current Berth");
            CompareValue(CprSV.CurrStartMark.ToString(), MthSV.CurrStartMark.ToString(), "Current Berth Start Mark");
            CompareValue(CprSV.CurrEndMark.ToString(), MthSV.CurrEndMark.ToString(), "Current Berth End Mark");
            CompareValue(CprSV.NewBerth, MthSV.NewBerth, "New Berth");
            CompareValue(CprSV.NewStartMark.ToString(), MthSV.NewStartMark.ToString(), "New Berth Start Mark");
            CompareValue(CprSV.NewEndMark.ToString(), MthSV.NewEndMark.ToString(), "New Berth End Mark");
            CompareValue(CprSV.Remark, MthSV.Remark, "Remark");
        }

        /// <summary>
        /// The arguments change places here: fromMatch goes into Current and fromCompare into
        /// Compared. The key "current" finds the "Current" column, because DataRow name lookup
        /// falls back to a match that ignores case.
        /// </summary>
        private void AddToCompareTB(string type, string fromCompare, string fromMatch)
        {    
            DataRow dr = dt.NewRow();

            // Post-increment stores the counter's value before raising it: the first row gets 1
            // and the counter moves to 2.
            dr["LineNo"] = Line_no++;
            dr["Data"] = type;
            dr["current"] = fromMatch;
            dr["Compared"] = fromCompare;
            dt.Rows.Add(dr);
        }
    }
}
