/*
 * Tests three helpers: ConfigXml reading a settings file, saving a change and reading it back;
 * LogFile appending one time-stamped line per entry across two separate opens; and RijndaelEncrypt
 * text that comes back unchanged through Encrypting and Decrypting.
 */
using System;
using System.IO;
using ra.port.eGatewayLib;
using Xunit;

namespace eGatewayLib.Tests
{
	public class SettingsLogTests
	{
		[Fact]
		public void SettingsAreReadAndSavedBackUnchanged()
		{
			string file = Path.GetTempFileName();
			// Element values become typed config fields: SendChkMinute 5 is read as the int 5, and
			// VesselAutoAssign 1 is read as true.
			File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Config><Inbox>/gw/in</Inbox><Outbox>/gw/out</Outbox><SendChkMinute>5</SendChkMinute>"
				+ "<VesselAutoAssign>1</VesselAutoAssign><CustomSender>PORT01</CustomSender><CustomPwd>pw</CustomPwd></Config>");
			ConfigXml cx = new ConfigXml(file);
			Assert.True(cx.StartRead(), cx.ErrMsg);
			Assert.Equal("/gw/in", cx.config.inbox);
			Assert.Equal(5, cx.config.sendChkMinute);
			Assert.True(cx.config.autoVesselAssign);
			Assert.Equal("PORT01", cx.config.CustomSender);

			// Only outbox and autoVesselAssign change, so the re-read below also proves that inbox
			// and customPwd come through the save untouched.
			cx.config.outbox = "/gw/out2";
			cx.config.autoVesselAssign = false;
			Assert.True(cx.StartSave(), cx.ErrMsg);

			ConfigXml again = new ConfigXml(file);
			Assert.True(again.StartRead(), again.ErrMsg);
			Assert.Equal("/gw/out2", again.config.outbox);
			Assert.False(again.config.autoVesselAssign);
			Assert.Equal("/gw/in", again.config.inbox);
			Assert.Equal("pw", again.config.customPwd);
			// A file that doesn't exist makes StartRead return false, not throw.
			Assert.False(new ConfigXml(file + ".missing").StartRead());
		}

		[Fact]
		public void LogAppendsTimeStampedLines()
		{
			string file = Path.GetTempFileName();
			// Each pass uses a fresh LogFile on the same path, so the second entry only survives
			// if opening appends rather than overwrites.
			for (int i = 1; i <= 2; i++)
			{
				LogFile log = new LogFile();
				log.LogFilename = file;
				Assert.True(log.OpenLogFileAppend(), log.sErrMsg);
				Assert.True(log.WriteToLog("entry " + i));
				Assert.True(log.CloseLogFile());
			}
			// Splitting on both CR and LF and dropping empty entries counts lines whatever newline
			// the log writes.
			string[] lines = File.ReadAllText(file).Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);

			Assert.Equal(2, lines.Length);
			Assert.EndsWith(">> entry 1", lines[0]);
			Assert.EndsWith(">> entry 2", lines[1]);
			// Each line starts with the current short date and ends with ">> " and the message.
			Assert.StartsWith(DateTime.Now.ToShortDateString(), lines[1]);
		}

		[Fact]
		public void EncryptedTextDecryptsToTheSameText()
		{
			string secret = new RijndaelEncrypt().Encrypting("gateway-password 42");

			Assert.NotEqual("", secret);
			Assert.Equal("gateway-password 42", new RijndaelEncrypt().Decrypting(secret));
		}
	}
}
