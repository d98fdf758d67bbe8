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
		public void VesselApplicationIsReadIntoTheModel()
		{
			ReadApplyVessel r = new ReadApplyVessel(Data("APPLY_VESSEL.xml"), "APPLY_VESSEL.xml");

			Assert.True(r.StartRead(), r.ErrMsg);
			Assert.Equal("AGENT01", r.applyVsl.senderInfo.fromID);
			Assert.Equal("N", r.applyVsl.appHeader.apply_status);
			Assert.Equal("VR0001", r.applyVsl.appHeader.refNo);
			Assert.Equal("14/Dec/2026 09:30:00", r.applyVsl.appHeader.apply_on);
			Assert.Equal("SA01", r.applyVsl.vslInfo.sa.code);
			Assert.Equal("SEA BREEZE", r.applyVsl.vslInfo.vslName);
			Assert.Equal(1999, r.applyVsl.vslInfo.yearBuild);
			Assert.Equal(12500.5, r.applyVsl.vslInfo.vslMeasure.grt.qty);
			Assert.True(r.applyVsl.appHeader.eDoc);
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
