/*
 * Loads a vessel application XML file into an ApplyVessel object. StartRead checks that the file
 * exists and loads it, then ReadMainRoot checks the root name and sends each child element to a
 * ReadXmlUtil helper. The return value reports success, and a failure leaves a coded message in
 * ErrMsg.
 */
using System;

using System.IO;
using System.Xml;

using System.Data.SqlClient;
using ra.port.DocClass;

namespace ra.port.eGatewayLib.Xml
{
	public class ReadApplyVessel
	{
		public string xmlFile ="";
		public string fileName = "";
		public ApplyVessel applyVsl = new ApplyVessel();
		private XmlDocument doc = new XmlDocument();
		ReadXmlUtil readXml = new ReadXmlUtil();
		public string ErrMsg = "";

	

		#region Constructor
		public ReadApplyVessel( string FullFileName, string FileName )
		{
			xmlFile = FullFileName;
			fileName = FileName;
		}
		#endregion

		#region Public Method
		/// <summary>
		/// Codes 2000 and 2002 are set here and 2003 in ReadMainRoot. Because doc is released in
		/// finally, each instance can read only one file.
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
		/// The root element is checked by name; an XML declaration or comment before it is
		/// passed over.
		/// </summary>
		public bool ReadMainRoot()
		{

			bool retval = false;
			
			
			try
			{

                XmlNodeList nlMain = doc.ChildNodes;

                // True only if ReadMainRoot is called before a document is loaded; it then returns
                // false without an error message.
                if (nlMain.Count == 0)
					return retval;

                if (doc.DocumentElement.Name.Trim() != "APPLY_VESSEL") 
				{
					ErrMsg = "Invalid Apply Vessel Xml Root Name";
					return retval;
				}

                XmlNodeList nlChild = doc.DocumentElement.ChildNodes;

				for(int i=0; i<nlChild.Count; i++ )
				{
					string nodeName = nlChild.Item(i).Name.Trim();

					XmlNode node = nlChild.Item(i);

					switch( nodeName ) 
					{
						case "SENDER_INFO":

							readXml.ReadSenderInfo( ref node, ref applyVsl.senderInfo, ref applyVsl.appHeader );

							break;

						case "AUTHENTICATION":

							readXml.ReadAuthentication( ref node, ref applyVsl.authInfo, ref applyVsl.appHeader );

							break;

						case "APPLICATION":

							readXml.ReadApplication( ref node, ref applyVsl.appHeader );

							break;

						// Each TRADER_INFO element is read into a fresh Partner and placed by its
						// sType: SA, PSA, or O for the ship owner. Any other type is dropped, and
						// a second partner of the same type replaces the first.
						case "TRADER_INFO":

							Partner prnr = new Partner();

							readXml.ReadPartner( ref node, ref prnr );

							switch( prnr.sType )
							{
								case "SA":

									applyVsl.vslInfo.sa = prnr;

									break;

								case "PSA":

									applyVsl.vslInfo.psa = prnr;

									break;

								case "O":

									applyVsl.vslInfo.shipOwner = prnr;

									break;

							}

							break;

						case "VESSEL_INFO":

							readXml.ReadVesselInfo( ref node, ref applyVsl.vslInfo );

							break;

						case "VESSEL_MEASURE":

							readXml.ReadVesselMeasurement( ref node, ref applyVsl.vslInfo.vslMeasure );

							break;

						case "APPLICANT":

							readXml.ReadApplicant( ref node, ref applyVsl.applicant );

							break;
					
					}
                   
				}

				// Reached only when no reader threw, so a partly read document is never marked as
				// electronic.
				applyVsl.appHeader.eDoc = true;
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
