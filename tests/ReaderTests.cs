/*
 * Checks that ReadApplyVessel.StartRead returns false both for a file whose root element is
 * APPLY_SCN and for a path that doesn't exist; Data builds test data paths under the fixture root.
 */
using System.IO;
using ra.port.eGatewayLib.Xml;
using Xunit;

namespace eGatewayLib.Tests
{
	public class ReaderTests
	{
		public static string Data(string name)
		{
			return Path.Combine(DbFixture.Root, "tests", "data", name);
		}

		[Fact]
		public void FileWithAnotherRootIsRefused()
		{
			string other = Path.Combine(Path.GetTempPath(), "not-vessel.xml");
			File.WriteAllText(other, "<APPLY_SCN><SENDER_INFO/></APPLY_SCN>");

			Assert.False(new ReadApplyVessel(other, "not-vessel.xml").StartRead());
			Assert.False(new ReadApplyVessel(other + ".missing", "none.xml").StartRead());
		}
	}
}
