/*
 * Loads an export-booking XML file into an ApplyExportBooking object. StartRead checks that the
 * file exists, loads it and hands over to ReadMainRoot. ReadMainRoot checks the root name and
 * sends each child element, by name, to a ReadXmlUtil helper or a direct field assignment. The
 * return value reports success, and a failure leaves a coded message in ErrMsg.
 */
using System;

using System.IO;
using System.Xml;

using System.Data.SqlClient;
using ra.port.DocClass;

namespace ra.port.eGatewayLib.Xml
{
	public class ReadApplyExBooking
	{
		public string xmlFile ="";
		public string fileName = "";
		public ApplyExportBooking applyEx = new ApplyExportBooking();
		private XmlDocument doc = new XmlDocument();
		ReadXmlUtil readXml = new ReadXmlUtil();
		public string ErrMsg = "";

	

		#region Constructor
		public ReadApplyExBooking( string FullFileName, string FileName )
		{
			xmlFile = FullFileName;
			fileName = FileName;
		}
		#endregion

		#region Public Method
		/// <summary>
		/// The codes tell the stages apart: 2000 for a missing file, 2002 for a load or parse
		/// error, and 2003, set in ReadMainRoot, for errors while reading child elements. The
		/// document is released afterwards, so each instance reads one file, and a second call ends
		/// with code 2002.
		/// </summary>
		public bool StartRead()
		{
			bool retval = false;

			try
			{

				if( ! Utility.CheckFileExist(xmlFile) )
				{
					ErrMsg = "2000 - File not exist";
					return retval;

				}


				// With no resolver, external DTDs and entities are not fetched during the load.
				doc.XmlResolver = null;
				doc.Load(xmlFile);

				retval = ReadMainRoot();


			}
			catch( Exception e )
			{
				ErrMsg = "2002 - " + e.Message;
				retval = false;
			}
			finally
			{
				doc = null;
			}

			return retval;

		}



		#endregion
		
		#region Private Method

		/// <summary>
		/// Needs doc to be loaded already; called before StartRead, doc has no child nodes, so
		/// false is returned and ErrMsg is left unchanged.
		/// </summary>
		public bool ReadMainRoot()
		{

			bool retval = false;
			
			
			try
			{

                XmlNodeList nlMain = doc.ChildNodes;

                if (nlMain.Count == 0)
					return retval;

                // The root element is checked by name; an XML declaration or comment before it is
                // passed over.
                if (doc.DocumentElement.Name.Trim() != "APPLY_EXPORT_BOOKING")
				{
					ErrMsg = "Invalid Apply Export Booking Xml Root Name";
					return retval;
				}

                XmlNodeList nlChild = doc.DocumentElement.ChildNodes;

				for(int i=0; i<nlChild.Count; i++ )
				{
					string nodeName = nlChild.Item(i).Name.Trim();

					XmlNode node = nlChild.Item(i);

					// Names are matched exactly after trimming, and unknown elements are skipped.
					// A repeated single-value element overwrites the earlier value, while each
					// CONTAINER or CARGO element adds a new item to its list.
					switch( nodeName ) 
					{
						case "SENDER_INFO":

							readXml.ReadSenderInfo( ref node, ref applyEx.senderInfo, ref applyEx.appHeader );

							break;

						case "AUTHENTICATION":

							readXml.ReadAuthentication( ref node, ref applyEx.authInfo, ref applyEx.appHeader );

							break;

						case "APPLICATION":

							readXml.ReadApplication( ref node, ref applyEx.appHeader );

							break;

						case "EXPORTER":

							readXml.ReadPartner( ref node, ref applyEx.exporter );

							break;

						case "CONSIGNEE":

							readXml.ReadPartner( ref node, ref applyEx.consignee );

							break;

						case "IED_NO":

							applyEx.ied_no = node.InnerText.Trim();

							break;

						case "REGNO":

							applyEx.smkInfo.s_regNo = node.InnerText.Trim();

							break;

						case "REGON":

							applyEx.smkInfo.d_regDate = node.InnerText.Trim();

							break;

						case "SCN":

							applyEx.scnInfo.scnNo = node.InnerText.Trim();

							break;
							
						case "APPLICANT":

							readXml.ReadApplicant( ref node, ref applyEx.applicant );

							break;

						case "EX_TYPE":

							applyEx.ex_type = node.InnerText.Trim();

							break;

						case "DESTINATION":

							applyEx.destination = node.InnerText.Trim();

							break;

						case "VSL_ID":
							
							applyEx.scnInfo.vslInfo.vslID = node.InnerText.Trim();

							break;

						case "CONTAINER":

							ContainerInfo cnt = new ContainerInfo();

							readXml.ReadContainer( ref node, ref cnt );

							applyEx.contInfoLst.Add( cnt );

							break;
							
						case "CARGO":

							CargoInfo cargo = new CargoInfo();

							readXml.ReadEBCargoItem( ref node, ref cargo );

							applyEx.cargoInfoLst.Add( cargo );

							break;

					
					}
                   
				}

				// Reached, and eDoc set, only when no child reader threw.
				applyEx.appHeader.eDoc = true;
				retval = true;

			}
			catch( Exception e)
			{
				ErrMsg = "2003 - " + e.Message;
			}
			return retval;

		}
		#endregion
	}
}
