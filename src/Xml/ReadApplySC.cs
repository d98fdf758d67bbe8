/*
 * Loads an XML file into an ApplyShiftCargo object. StartRead checks that the file exists and
 * parses it, then ReadMainRoot checks that the root is APPLY_SHIFT_CARGO and passes each child
 * element, by tag name, to ReadXmlUtil helpers. Failures return false with a numbered message in
 * ErrMsg: 2000 for a missing file, 2002 for a load error and 2003 for a read error.
 */
using System;
using System.Xml;
using ra.port.DocClass;

namespace ra.port.eGatewayLib.Xml
{
	public class ReadApplySC
	{
		public string xmlFile = "";
		public string fileName = "";

		public ApplyShiftCargo applySC = new ApplyShiftCargo();

		private ReadXmlUtil readXml = new ReadXmlUtil();
		private XmlDocument doc = new XmlDocument();
		public string ErrMsg    = "";

		public ReadApplySC(string FullFileName, string FileName)
		{
			xmlFile  = FullFileName;
			fileName = FileName;
		}

		public bool StartRead()
		{
			bool Result = false;
			try
			{
				if (!Utility.CheckFileExist(xmlFile))
				{
					ErrMsg = "2000 - File not exist";
					return Result;
				}
				else
				{
					// With no resolver, external DTDs and entities referenced by the file are not
					// fetched.
					doc.XmlResolver = null;
					doc.Load(xmlFile);
					Result = ReadMainRoot();
				}
			}
			catch (Exception E) 
			{
				ErrMsg = "2002 - " + E.Message;
				Result = false; 
			}
			finally { doc = null; }
			return Result;
		}

		public bool ReadMainRoot()
		{
			bool Result = false;
			try
			{
				// If the document was never loaded, the count is zero and the method returns false
				// with ErrMsg left empty.
				XmlNodeList mainRootList = doc.ChildNodes;
				// The root element is checked by name; an XML declaration or comment before it is
				// passed over.
				if (mainRootList.Count == 0) return Result;
				if (doc.DocumentElement.Name.Trim() != "APPLY_SHIFT_CARGO")
				{
					ErrMsg = "Invalid Apply Shift Cargo Xml Root Name"; 
					return Result;
				}
				XmlNodeList Lists = doc.DocumentElement.ChildNodes;
				// Unknown tags are skipped. A repeated SA or SCN overwrites the earlier value,
				// while each SHIFT_CARGO adds a new entry to shiftLst.
				for (int i=0; i<Lists.Count; i++)
				{
					string currTag = Lists.Item(i).Name.Trim();
					XmlNode Node   = Lists.Item(i);

					switch (currTag)
					{
						case "SENDER_INFO":	     readXml.ReadSenderInfo(ref Node, ref applySC.sender, ref applySC.appHeader); break;
						case "AUTHENTICATION":   readXml.ReadAuthentication(ref Node, ref applySC.auth, ref applySC.appHeader);     break;
						case "APPLICATION":      readXml.ReadApplication(ref Node, ref applySC.appHeader);                          break;
							
						case "SA":               applySC.sa.code             = Node.InnerText.Trim();     break;
						case "SCN":              applySC.scnInfo.scnNo       = Node.InnerText.Trim();     break;

						case "APPLICANT":        readXml.ReadApplicant(ref Node, ref applySC.applicant);  break;

						case "SHIFT_CARGO":
							ShiftCargo shiftCargo = new ShiftCargo();
							readXml.ReadShiftCargo(ref Node, ref shiftCargo);
							applySC.shiftLst.Add(shiftCargo);
							break;
						default: break;
					}
				}

				applySC.appHeader.eDoc = true;
				Result = true;
			}catch (Exception E) { ErrMsg = "2003 - " + E.Message; Result = false; }
			
			return Result;
		}
	}
}
