/*
 * Loads an apply-water XML file into the public BookingWater object. StartRead checks that the
 * file exists, loads it with external resolution turned off, and calls ReadMainRoot, which walks
 * the root's direct children and sends each one by element name to a ReadXmlUtil reader or a plain
 * text field. Failures return false with ErrMsg set: 2000 for a missing file, 2002 for a load
 * error, 2003 for an error while reading nodes. doc is set to null after StartRead, so each
 * instance reads one file.
 */
using System;
using System.Xml;
using System.Data.SqlClient;
using ra.port.eGatewayLib;
using ra.port.DocClass;

namespace ra.port.eGatewayLib.Xml
{
	/// <summary>
	/// Summary description for ReadBookingWater.
	/// </summary>
	public class ReadBookingWater
	{
		public string xmlFile = "";
		public string fileName = "";
		public BookingWater applyBW = new BookingWater();
		public string ErrMsg = "";

		private ReadXmlUtil readXml= new ReadXmlUtil();
		private XmlDocument doc = new XmlDocument();

		public ReadBookingWater(string FullFileName, string FileName)
		{
			xmlFile = FullFileName;
			fileName = FileName;
		}
		public bool StartRead()
		{
			bool bRet = false;
			try
			{

				if (!Utility.CheckFileExist(xmlFile))
				{
					ErrMsg = "2000 - File not exist";
					return bRet;
				}
				

				// A null XmlResolver stops the load from fetching external DTDs or entities.
				doc.XmlResolver = null;
				doc.Load(xmlFile);
				bRet = ReadMainRoot();
			}
			catch (Exception e)
			{
				ErrMsg = "2002 - " + e.Message;
				bRet = false;
			}
			finally
			{
				// Runs on success and on failure, so after StartRead doc is null and a further
				// StartRead on this instance fails with a 2002 error.
				doc = null;
			}
			return bRet;
		}
		public bool ReadMainRoot()
		{
			bool bRet = false;

			try
			{

				XmlNodeList nodelst = doc.ChildNodes;

				// A document with no nodes returns false and leaves ErrMsg empty.
				if (nodelst.Count ==0) return bRet;

				// The root element is checked by name; an XML declaration or comment before it is
				// passed over.
				if (doc.DocumentElement.Name.Trim() != "APPLY_WATER")
				{
					ErrMsg = "Invalid Apply Water Xml Root Name";
					return bRet;
				}

				XmlNodeList chnodelst = doc.DocumentElement.ChildNodes;

				// Elements with other names are ignored. A repeated single-value element such as
				// SA overwrites the earlier one, while each WATER element appends a new WaterInfo,
				// so all of them are kept in document order.
				for (int i=0; i < chnodelst.Count; i++)
				{
					string ndName = chnodelst.Item(i).Name.Trim();
					XmlNode xnd = chnodelst.Item(i);

					switch (ndName)
					{

						case "SENDER_INFO":
							readXml.ReadSenderInfo(ref xnd, ref applyBW.sender);
							break;

						case "AUTHENTICATION":
							readXml.ReadAuthentication(ref xnd, ref applyBW.auth);
							break;

						case "APPLICATION":
							readXml.ReadApplication(ref xnd, ref applyBW.appHeader);
							break;

						case "SA":
							applyBW.sa.code = xnd.InnerText.Trim();
							break;
						case "SCN":
							applyBW.scnInfo.scnNo = xnd.InnerText.Trim();
							break;

						case "CHARGE_TO_ACC":
							applyBW.payInfo.s_ChargeToAcct = xnd.InnerText.Trim();
							break;

						case "SERVICE_TYPE":
							applyBW.s_SvrType = xnd.InnerText.Trim();
							break;

						case "BOOK_DATE":
							applyBW.s_bookDate = xnd.InnerText.Trim();
							break;

						case "APPLICANT":
							readXml.ReadApplicant(ref xnd, ref applyBW.applicant);
							break;
						case "WATER":
							WaterInfo water = new WaterInfo();
							readXml.ReadWater(ref xnd, ref water);
							applyBW.requiredWaterLst.Add(water);
							break;
						}
				}


				// eDoc is set only after every child has been read without an exception.
				applyBW.appHeader.eDoc = true;
				bRet = true;
			}
			catch(Exception e)
			{
				ErrMsg = "2003 - " + e.Message;
				bRet = false;
			}
			return bRet;
		}

	}
}
