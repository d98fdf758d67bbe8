/*
 * Checks GetNextSCNNo.NextScnNo on the part after the first character: B115 gives 116, B1Z9 gives
 * 211, and a three-character number such as B12 fails.
 */
using ra.port.eGatewayLib;
using Xunit;

namespace eGatewayLib.Tests
{
	public class ScnNumberTests
	{
		[Fact]
		public void NextShipCallNumberCountsOnFromTheCurrentOne()
		{
			GetNextSCNNo gen = new GetNextSCNNo();
			string next = "";

			Assert.True(gen.NextScnNo("B115", ref next), gen.errMsg);
			Assert.Equal("116", next.Substring(1));
			Assert.True(gen.NextScnNo("B1Z9", ref next), gen.errMsg);
			Assert.Equal("211", next.Substring(1));
			Assert.False(gen.NextScnNo("B12", ref next));
		}
	}
}
