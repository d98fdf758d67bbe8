/*
 * Checks that own reference numbers of one type count up by one, and that reverting hands the last
 * one out again.
 */
using System.IO;
using ra.port.eGatewayLib;
using Xunit;

namespace eGatewayLib.Tests
{
	[Collection("db")]
	public class GatewayTests
	{

		[Fact]
		public void OwnReferenceNumbersFollowEachOtherAndOneCanBeGivenBack()
		{
			eGWSqlMethod sql = new eGWSqlMethod();
			string first = "", second = "", third = "";

			Assert.True(sql.GetOwnRefNo(ref first, "TS"), sql.errMsg);
			Assert.True(sql.GetOwnRefNo(ref second, "TS"), sql.errMsg);
			// The counter is the last four characters, so a number ending 0007 must be followed by
			// one ending 0008.
			Assert.Equal(int.Parse(first.Substring(first.Length - 4)) + 1, int.Parse(second.Substring(second.Length - 4)));
			System.Data.DataSet ds = new System.Data.DataSet();
			Assert.True(sql.RevertOwnRefNo("TS", ref ds), sql.errMsg);
			Assert.True(sql.GetOwnRefNo(ref third, "TS"), sql.errMsg);
			Assert.Equal(second, third);
		}
	}
}
