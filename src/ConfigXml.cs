/*
 * Loads gateway settings from an XML file into a Config object and writes edited values back into
 * the same file. StartRead checks that the file exists, loads it into the private XmlDocument, and
 * maps the root's child elements onto Config fields through ReadMainRoot. StartSave copies the
 * Config fields back into those loaded elements through AssignData and saves the document over
 * xmlFile. The loaded document is shared by both paths, so StartRead must run before StartSave.
 * Errors are caught in each method, which returns false and leaves a message in ErrMsg.
 */
using System;
using System.Xml;

namespace ra.port.eGatewayLib
{
	public class ConfigXml
	{
		/// <summary>
		/// StartRead and StartSave both use this path. It is empty after the parameterless
		/// constructor, so it must be set before either call.
		/// </summary>
		public string xmlFile = "";

		/// <summary>
		/// ReadMainRoot fills this object and AssignData reads it back, so callers change settings
		/// by editing it between the two calls.
		/// </summary>
		public Config config = new Config();

		private XmlDocument doc = new XmlDocument();
		/// <summary>
		/// Holds the last failure as the method name, the exception source and the message on
		/// separate lines, or "File not exist - " plus the path. No method in this class clears it.
		/// </summary>
		public string ErrMsg = "";
		
		public ConfigXml(string FileName)
		{
			xmlFile = FileName;
		}	//End ConfigXml

		public ConfigXml()
		{}

		public bool StartRead()
		{
			bool bRet = false;
			
			try
			{
				// Returns false before the document is touched, so a missing file leaves config as
				// it was.
				if (! Utility.CheckFileExist(xmlFile))
				{
					ErrMsg = "File not exist - " + xmlFile;
					return bRet;
				}

				// With no resolver, Load does not fetch external DTDs or entities that the file
				// refers to.
				doc.XmlResolver = null;
				doc.Load(xmlFile);

				bRet = ReadMainRoot();

			}
			catch(Exception e)
			{
				ErrMsg = e.TargetSite.Name + "\n" + e.Source + "\n" + e.Message;
				bRet = false;
			}

			return bRet;
		}	//End StartRead()

		public bool StartSave()
		{
			bool bRet = false;

			try
			{
				// AssignData only rewrites elements that are already in the loaded document. The
				// save goes ahead whatever AssignData returns.
				AssignData();
				// Overwrites xmlFile with the whole document, including any elements that neither
				// switch knows.
				doc.Save(xmlFile);

				bRet = true;
			}
			catch(Exception e)
			{
				ErrMsg = e.TargetSite.Name + "\n" + e.Source + "\n" + e.Message;
			}

			return bRet;
		}	//End StartSave()

		public void CloseAll()
		{
			// After this, any StartRead or StartSave that reaches doc fails inside its catch and
			// returns false, so call this only when done with the file.
			doc = null;
		}	//End CloseAll

		/// <summary>
		/// Only the direct children of the root element are read. An XML declaration or other
		/// nodes before the root element are passed over.
		/// </summary>
		public bool ReadMainRoot()
		{
			bool bRet = false;

			try
			{
				// An empty document makes the read return false without setting ErrMsg. A document
				// with nodes but no root element makes DocumentElement null, and that ends in the
				// catch.
				XmlNodeList children = doc.ChildNodes;
				if (children.Count == 0)
					return bRet;

				XmlNodeList top = doc.DocumentElement.ChildNodes;

				for(int i=0; i< top.Count; i++)
				{
					// Names are compared case-sensitively after trimming, so "server" is skipped.
					// Unknown elements are ignored, and when a name appears twice the later
					// element's value wins.
					string tmpStr = top.Item(i).Name.Trim();
					XmlNode tmpChildren = top.Item(i);
					switch(tmpStr)
					{
						case "Server":
							config.server = tmpChildren.InnerText.Trim();
							break;

						case "Database":
							config.database = tmpChildren.InnerText.Trim();
							break;

						case "User":
							config.user = tmpChildren.InnerText.Trim();
							break;

						case "Pwd":
							config.pwd = tmpChildren.InnerText.Trim();
							break;

						case "InternalServer":
							config.internalServer = tmpChildren.InnerText.Trim();
							break;

						case "InternalDatabase":
							config.internalDatabase = tmpChildren.InnerText.Trim();
							break;

						case "InternalUser":
							config.internalUser = tmpChildren.InnerText.Trim();
							break;

						case "InternalPwd":
							config.internalPwd = tmpChildren.InnerText.Trim();
							break;

						case "Inbox":
							config.inbox = tmpChildren.InnerText.Trim();
							break;

						case "Read":
							config.read = tmpChildren.InnerText.Trim();
							break;

						case "Invalid":
							config.invalid = tmpChildren.InnerText.Trim();
							break;

						case "Outbox":
							config.outbox = tmpChildren.InnerText.Trim();
							break;

						case "Sent":
							config.sent = tmpChildren.InnerText.Trim();
							break;

						case "SendChkMinute":
							// The text is converted by Utility.ConvertStrToInt32, and whatever it
							// returns for empty or non-numeric text is stored as it is.
							config.sendChkMinute = Utility.ConvertStrToInt32(tmpChildren.InnerText.Trim());
							break;

						case "VesselAutoAssign":
							// Only the exact text "1" gives true; "true", "yes" and "0" all give
							// false.
							config.autoVesselAssign = (tmpChildren.InnerText.Trim() == "1")? true : false;
							break;
						
						case "ScnAutoAssign":
							config.autoSCNAssign = (tmpChildren.InnerText.Trim() == "1")? true : false;
							break;

						case "RecvSvrName":
							config.recvSvrName = tmpChildren.InnerText.Trim();
							break;

						case "SendSvrName":
							config.sendSvrName = tmpChildren.InnerText.Trim();
							break;

						case "GatewaySvrName":
							config.gatewaySvrName = tmpChildren.InnerText.Trim();
							break;

						case "GatewayNotify":
							config.gatewayNotify = tmpChildren.InnerText.Trim();
							break;

						case "GLEXSender":
							config.GLEXSender = tmpChildren.InnerText.Trim();
							break;

						case "GLEXMailbox":
							config.GLEXMailbox = tmpChildren.InnerText.Trim();
							break;

						case "CustomSender":
							config.CustomSender = tmpChildren.InnerText.Trim();
							break;

						case "CustomMailbox":
							config.CustomMailbox = tmpChildren.InnerText.Trim();
							break;

						case "VISSender":
							config.VISSender = tmpChildren.InnerText.Trim();
							break;

						case "VISMailbox":
							config.VISMailbox = tmpChildren.InnerText.Trim();
							break;

						case "CustomPwd":
							config.customPwd = tmpChildren.InnerText.Trim();
							break;

						case "VISPwd":
							config.visPwd = tmpChildren.InnerText.Trim();
							break;

					}//End Switch

				}//End For

				// Reached only when every child was visited without an exception.
				bRet = true;
			}
			catch(Exception e)
			{
				ErrMsg = e.TargetSite.Name + "\n" + e.Source + "\n" + e.Message;
			}

			return bRet;
		}	//End ReadMainRoot

		public bool AssignData()
		{
			bool bRet = false;

			try
			{
				// Same guard as ReadMainRoot: a document that was never loaded has no nodes, so
				// nothing is written and false is returned without a message.
				XmlNodeList children = doc.ChildNodes;
				if (children.Count == 0)
					return bRet;

				XmlNodeList top = doc.DocumentElement.ChildNodes;

				for(int i=0; i< top.Count; i++)
				{
					// Only elements present in the file are visited, so a Config field with no
					// matching element is written nowhere. Values are written untrimmed.
					string tmpStr = top.Item(i).Name.Trim();
					XmlNode tmpChildren = top.Item(i);
					switch(tmpStr)
					{
						case "Server":
							// Setting InnerText replaces the element's whole content with a single
							// text node.
							tmpChildren.InnerText = config.server;
							break;

						case "Database":
							tmpChildren.InnerText = config.database;
							break;

						case "User":
							tmpChildren.InnerText = config.user;
							break;

						case "Pwd":
							tmpChildren.InnerText = config.pwd;
							break;

						case "InternalServer":
							tmpChildren.InnerText = config.internalServer;
							break;

						case "InternalDatabase":
							tmpChildren.InnerText = config.internalDatabase;
							break;

						case "InternalUser":
							tmpChildren.InnerText = config.internalUser;
							break;

						case "InternalPwd":
							tmpChildren.InnerText = config.internalPwd;
							break;

						case "Inbox":
							tmpChildren.InnerText = config.inbox;
							break;

						case "Read":
							tmpChildren.InnerText = config.read;
							break;

						case "Invalid":
							tmpChildren.InnerText = config.invalid;
							break;

						case "Outbox":
							tmpChildren.InnerText = config.outbox;
							break;

						case "Sent":
							tmpChildren.InnerText = config.sent;
							break;

						case "SendChkMinute":
							tmpChildren.InnerText = config.sendChkMinute.ToString();
							break;

						case "VesselAutoAssign":
							// Booleans are written as "1" or "0", the form ReadMainRoot turns back
							// into true or false.
							tmpChildren.InnerText = config.autoVesselAssign? "1" : "0";
							break;

						case "ScnAutoAssign":
							tmpChildren.InnerText = config.autoSCNAssign? "1" : "0";
							break;

						case "RecvSvrName":
							tmpChildren.InnerText = config.recvSvrName;
							break;

						case "SendSvrName":
							tmpChildren.InnerText = config.sendSvrName;
							break;

						case "GatewaySvrName":
							tmpChildren.InnerText = config.gatewaySvrName;
							break;

						case "GatewayNotify":
							tmpChildren.InnerText = config.gatewayNotify;
							break;

						case "GLEXSender":
							tmpChildren.InnerText = config.GLEXSender;
							break;

						case "GLEXMailbox":
							tmpChildren.InnerText = config.GLEXMailbox;
							break;

						case "CustomSender":
							tmpChildren.InnerText = config.CustomSender;
							break;

						case "CustomMailbox":
							tmpChildren.InnerText = config.CustomMailbox;
							break;

						case "VISSender":
							tmpChildren.InnerText = config.VISSender;
							break;

						case "VISMailbox":
							tmpChildren.InnerText = config.VISMailbox;
							break;

						case "CustomPwd":
							tmpChildren.InnerText = config.customPwd;
							break;

						case "VISPwd":
							tmpChildren.InnerText = config.visPwd;
							break;
					}

				}

				bRet = true;
			}
			catch(Exception e)
			{
				ErrMsg = e.TargetSite.Name + "\n" + e.Source + "\n" + e.Message;
			}

			return bRet;
		}	//End AssignData
	}
}
