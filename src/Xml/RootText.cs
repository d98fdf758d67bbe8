/*
 * Root element names for the gateway's XML message types, kept as constants.
 */
namespace ra.port.eGatewayLib.Xml
{
	public class RootText
	{
		public const string applyVsl = "APPLY_VESSEL";
		public const string ack = "ACK";
		public const string exception = "EXCEPTION";
		public const string status = "STATUS";
		
		public RootText()
		{}
	}
}
