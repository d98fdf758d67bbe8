/*
 * Reads a food booking from an XML file into applyBF. StartRead verifies the file, loads it with
 * external resolution off and calls ReadMainRoot, which requires an APPLY_FOOD root and maps each
 * child element onto the booking. The instance is single-use because the document is released in
 * StartRead's finally block. ErrMsg carries 2000, 2002 or 2003 depending on where reading stopped.
 */
using System;
using System.Windows.Forms;
using System.Xml;

using ra.port.DocClass;

namespace ra.port.eGatewayLib.Xml
{
    /// <summary>
    /// Summary description for ReadBookingFood.
    /// </summary>
    public class ReadBookingFood
    {
		public string			xmlFile = "";
		public string			fileName = "";
		public BookingFood		applyBF = new BookingFood();
		private ReadXmlUtil		readXml = new ReadXmlUtil();

		private XmlDocument	doc = new XmlDocument();
		public string			ErrMsg = "";

		public ReadBookingFood(string FullFileName, string FileName)
		{
			xmlFile = FullFileName;
			fileName = FileName;
		}

		public bool StartRead()
		{
            bool	 bflag = false; ;

			try
			{
                if (! Utility.CheckFileExist(xmlFile))
			    {
			        ErrMsg = "2000 - File not exist";
			        return bflag;
			    }

			    doc.XmlResolver = null;
			    doc.Load (xmlFile);

			    bflag = ReadMainRoot();

			}
			catch(Exception ee)
			{
				ErrMsg = "2002 - " + ee.Message;
				bflag = false;
			}
			finally
			{
				doc = null;
			}
                    
			return bflag;
		}
		
		public	bool ReadMainRoot()
		{
			XmlNode			nd;
			string			tag;
			bool 			bflag = false;
			
			try
			{
				// The root element is checked by name; an XML declaration or comment before it is
				// passed over.
				XmlNodeList		rootlist = doc.ChildNodes;
				// A loaded document always has a root, so this returns false only when
				// ReadMainRoot is called on a document that was never loaded; ErrMsg stays empty
				// then.
				if (rootlist.Count == 0) return bflag;
				
				if (doc.DocumentElement.Name.Trim() != "APPLY_FOOD")
				{
					ErrMsg = "Invalid Apply food Xml Root Name";
					return bflag;
				}

				XmlNodeList			nodeLst = doc.DocumentElement.ChildNodes;
				for (int i = 0; i < nodeLst.Count; i++)
				{
					tag = nodeLst.Item(i).Name.Trim();
					// Create matching node
					nd = nodeLst.Item(i);

                    // Tags are matched exactly and case-sensitively after trimming. Unmatched
                    // elements are skipped, repeated single-value elements keep the last text, and
                    // every FOOD element appends one FoodInfo.
                    switch (tag)
                    {
                   		case "SENDER_INFO":
							readXml.ReadSenderInfo(ref nd, ref applyBF.sender);
						    break;
						case "AUTHENTICATION":
							readXml.ReadAuthentication(ref nd, ref applyBF.auth);
							break;
						case "APPLICATION":
							readXml.ReadApplication(ref nd, ref applyBF.appHeader);
							break;
						case "SA":
							applyBF.sa.code = nd.InnerText.Trim();
							break;
						case "SCN":
							applyBF.scnInfo.scnNo = nd.InnerText.Trim();
							break;
						case "CHARGE_TO_ACC":
							applyBF.payInfo.s_ChargeToAcct = nd.InnerText.Trim();
							break;
						case "BOOK_DATE":
							applyBF.s_bookDate = nd.InnerText.Trim();
							break;
						case "APPLICANT":
							readXml.ReadApplicant(ref nd, ref applyBF.applicant);
							break;
                        case "FOOD":
                            FoodInfo fi = new FoodInfo();
                            readXml.ReadFood(ref nd, ref fi);
                            applyBF.requiredFoodLst.Add(fi);
                            break;
					}	//end of switch
				}	//end of for

				// Set only after every child was read; an exception on any child skips this and
				// returns false.
				applyBF.appHeader.eDoc = true;

				bflag = true;
			}
			catch(Exception e)
			{
				ErrMsg = "2003 - " + e.Message;
				bflag = false;
			}

			return bflag;
		}
    }
}
