using System;

namespace ra.port.eGatewayLib
{
	/// <summary>
	/// The session the library runs for.
	/// </summary>
	public static class Profile
	{
		/// <summary>
		/// Id of the user the program runs as: written to entry_id columns and used to look up
		/// the user's rights. Nothing in the library sets it; the start program does. Until then
		/// it is "".
		/// </summary>
		public static string GUserID = "";
	}
}
