using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace ra.port.eGatewayLib
{
	/// <summary>
	/// Conversion, file and text helpers shared by the readers, writers and SQL methods. All
	/// members are static; the public constructor exists only because Read_Table and Set_Table
	/// keep an instance. No conversion throws: empty or unreadable input gives 0, false,
	/// DateTime.MinValue or "" as documented on each member.
	/// </summary>
	public class Utility
	{
		/// <summary>
		/// Layouts tried first, with the current culture and then the invariant one: the forms the
		/// readers and the SQL text write (dd/MMM/yyyy HH:mm:ss, dd/MMM/yy hh:mm:ss tt, ...), the
		/// compact digit forms and ISO dates. Anything else goes to the culture's own parse.
		/// </summary>
		private static readonly string[] DateFormats =
		{
			"d/MMM/yyyy HH:mm:ss", "d/MMM/yyyy hh:mm:ss tt", "d/MMM/yyyy HH:mm:ss tt",
			"d/MMM/yyyy H:mm:ss", "d/MMM/yyyy h:mm:ss tt", "d/MMM/yyyy HH:mm", "d/MMM/yyyy hh:mm tt",
			"d/MMM/yyyy", "d/MMM/yy hh:mm:ss tt", "d/MMM/yy h:mm:ss tt", "d/MMM/yy HH:mm:ss",
			"d/MMM/yy", "d-MMM-yyyy HH:mm:ss", "d-MMM-yyyy hh:mm:ss tt", "d-MMM-yyyy",
			"yyyyMMddHHmmss", "yyyyMMddHHmm", "yyyyMMdd", "ddMMyyyy",
			"yyyy-MM-ddTHH:mm:ss", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd"
		};

		/// <summary>
		/// The form ConvertDateTimeToString writes; the readers store document dates the same way.
		/// </summary>
		private const string DateTimeText = "dd/MMM/yyyy HH:mm:ss";

		public Utility()
		{
		}

		/// <summary>
		/// True when path names an existing file. Null or empty gives false.
		/// </summary>
		public static bool CheckFileExist(string path)
		{
			if (path == null || path.Trim() == "")
				return false;
			return File.Exists(path);
		}

		/// <summary>
		/// Current local time as yyyyMMddHHmmssfff (e.g. 20240315143005123), the time stamp in
		/// outbox file names.
		/// </summary>
		public static string GetNowInString()
		{
			return DateTime.Now.ToString("yyyyMMddHHmmssfff", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Doubles every apostrophe so the text can sit inside a quoted SQL literal; null gives "".
		/// </summary>
		public static string ReplaceApproc(string text)
		{
			return text == null ? "" : text.Replace("'", "''");
		}

		#region Dates

		/// <summary>
		/// Reads a date string in any of DateFormats (current culture, then invariant) or, failing
		/// that, in whatever the current or invariant culture parses, which covers the text of a
		/// DataRow date cell. Null, empty or unreadable text gives DateTime.MinValue.
		/// </summary>
		public static DateTime ConvertStrToDateTime(string text)
		{
			DateTime result;
			if (TryParseDate(text, out result))
				return result;
			return DateTime.MinValue;
		}

		/// <summary>
		/// Writes a date as dd/MMM/yyyy HH:mm:ss. Takes a DateTime (e.g. DateTime.Now) or a DataRow
		/// cell: a DateTime cell is formatted, a text cell is read with ConvertStrToDateTime first.
		/// Null, DBNull, DateTime.MinValue and unreadable text give "".
		/// </summary>
		public static string ConvertDateTimeToString(object value)
		{
			DateTime date;
			if (value == null || value is DBNull)
				return "";
			if (value is DateTime)
				date = (DateTime)value;
			else if (value is DateTimeOffset)
				date = ((DateTimeOffset)value).DateTime;
			else if (!TryParseDate(value.ToString(), out date))
				return "";
			if (date == DateTime.MinValue)
				return "";
			return date.ToString(DateTimeText);
		}

		private static bool TryParseDate(string text, out DateTime result)
		{
			result = DateTime.MinValue;
			if (text == null || text.Trim() == "")
				return false;
			string s = text.Trim();
			DateTimeStyles style = DateTimeStyles.AllowWhiteSpaces;
			if (DateTime.TryParseExact(s, DateFormats, CultureInfo.CurrentCulture, style, out result))
				return true;
			if (DateTime.TryParseExact(s, DateFormats, CultureInfo.InvariantCulture, style, out result))
				return true;
			if (DateTime.TryParse(s, CultureInfo.CurrentCulture, style, out result))
				return true;
			if (DateTime.TryParse(s, CultureInfo.InvariantCulture, style, out result))
				return true;
			result = DateTime.MinValue;
			return false;
		}

		#endregion

		#region Numbers

		/// <summary>
		/// Reads a number ("12.5", "1,234.5", " 7 "); null, empty or non-numeric text gives 0.
		/// </summary>
		public static double ConvertStrToDouble(string text)
		{
			double value;
			return TryParseDouble(text, out value) ? value : 0;
		}

		/// <summary>
		/// Same as ConvertStrToDouble: null, empty or non-numeric text gives 0.
		/// </summary>
		public static double Conv2Double(string text)
		{
			return ConvertStrToDouble(text);
		}

		/// <summary>
		/// A DataRow cell as a double: numeric cells are converted, text cells read like
		/// ConvertStrToDouble, true/false give 1/0. Null, DBNull and anything else give 0.
		/// </summary>
		public static double ConvertObjToDouble(object value)
		{
			if (value == null || value is DBNull)
				return 0;
			if (value is string)
				return ConvertStrToDouble((string)value);
			if (value is bool)
				return (bool)value ? 1 : 0;
			try
			{
				double d = Convert.ToDouble(value, CultureInfo.InvariantCulture);
				return IsFinite(d) ? d : 0;
			}
			catch (Exception)
			{
				return 0;
			}
		}

		/// <summary>
		/// Reads a whole number. Text with a fraction keeps its integer part ("12.9" gives 12).
		/// Null, empty, non-numeric or out-of-range text gives 0.
		/// </summary>
		public static int ConvertStrToInt32(string text)
		{
			int value;
			if (text != null && int.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
				return value;
			return ToInt32(ConvertStrToDouble(text));
		}

		/// <summary>
		/// Same as ConvertStrToInt32: null, empty, non-numeric or out-of-range text gives 0.
		/// </summary>
		public static int Conv2Int(string text)
		{
			return ConvertStrToInt32(text);
		}

		/// <summary>
		/// Reads a 16-bit whole number (e.g. a year). Text with a fraction keeps its integer part.
		/// Null, empty, non-numeric or out-of-range text gives 0.
		/// </summary>
		public static short ConvertStrToInt16(string text)
		{
			double d = Math.Truncate(ConvertStrToDouble(text));
			if (d < short.MinValue || d > short.MaxValue)
				return 0;
			return (short)d;
		}

		/// <summary>
		/// A DataRow cell as an int, as ConvertObjToDouble reads it, keeping the integer part.
		/// Null, DBNull, non-numeric or out-of-range values give 0.
		/// </summary>
		public static int ConvertObjToInt32(object value)
		{
			if (value is int)
				return (int)value;
			return ToInt32(ConvertObjToDouble(value));
		}

		private static int ToInt32(double d)
		{
			d = Math.Truncate(d);
			if (d < int.MinValue || d > int.MaxValue)
				return 0;
			return (int)d;
		}

		/// <summary>
		/// Invariant form first (the documents' "12.5"), then the current culture's, then the
		/// invariant form with thousands separators. Infinity and NaN count as unreadable.
		/// </summary>
		private static bool TryParseDouble(string text, out double value)
		{
			value = 0;
			if (text == null || text.Trim() == "")
				return false;
			string s = text.Trim();
			NumberStyles grouped = NumberStyles.Float | NumberStyles.AllowThousands;
			if ((double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value) && IsFinite(value))
				|| (double.TryParse(s, grouped, CultureInfo.CurrentCulture, out value) && IsFinite(value))
				|| (double.TryParse(s, grouped, CultureInfo.InvariantCulture, out value) && IsFinite(value)))
				return true;
			value = 0;
			return false;
		}

		private static bool IsFinite(double d)
		{
			return !double.IsNaN(d) && !double.IsInfinity(d);
		}

		#endregion

		#region Flags

		/// <summary>
		/// A DataRow cell or a document's flag text as a bool. True for a true bool, a non-zero
		/// number, and the text true, t, yes, y, on or any non-zero number (case and spaces
		/// ignored). Null, DBNull, empty and any other text give false.
		/// </summary>
		public static bool ConvertObjToBool(object value)
		{
			if (value == null || value is DBNull)
				return false;
			if (value is bool)
				return (bool)value;
			if (value is string)
				return TextToBool((string)value);
			if (value is IConvertible && !(value is DateTime) && !(value is char))
				return ConvertObjToDouble(value) != 0;
			return TextToBool(value.ToString());
		}

		private static bool TextToBool(string text)
		{
			string s = text == null ? "" : text.Trim().ToUpperInvariant();
			switch (s)
			{
				case "TRUE":
				case "T":
				case "YES":
				case "Y":
				case "ON":
					return true;
			}
			double d;
			return TryParseDouble(s, out d) && d != 0;
		}

		#endregion

		#region Reference numbers

		/// <summary>
		/// Builds a document reference number from the document table's ref_prefix and ref_format
		/// and the month's counter. In the format, yyyy, yy, MM and dd (any case) stand for
		/// today's year, month and day, and a run of # or 0 stands for the counter padded with
		/// zeros to the run's length; other characters are copied. A format with no counter run
		/// gets the counter appended as four digits, and an empty format means yyMM####, the
		/// layout of own reference numbers. A counter longer than its run is not cut. Example:
		/// prefix "GP", format "yyMM####", count 42 in March 2024 gives "GP24030042".
		/// </summary>
		public static string FormatDocRefNo(string prefix, string format, int count)
		{
			DateTime today = DateTime.Today;
			string fmt = (format == null || format.Trim() == "") ? "yyMM####" : format.Trim();
			StringBuilder sb = new StringBuilder(prefix == null ? "" : prefix.Trim());
			bool counterUsed = false;
			int i = 0;
			while (i < fmt.Length)
			{
				char c = fmt[i];
				int run = 1;
				while (i + run < fmt.Length && fmt[i + run] == c)
					run++;
				char u = char.ToUpperInvariant(c);
				if (c == '#' || c == '0')
				{
					sb.Append(count.ToString(CultureInfo.InvariantCulture).PadLeft(run, '0'));
					counterUsed = true;
					i += run;
				}
				else if (u == 'Y' && run >= 4)
				{
					sb.Append(today.Year.ToString("0000", CultureInfo.InvariantCulture));
					i += 4;
				}
				else if (u == 'Y' && run >= 2)
				{
					sb.Append(today.ToString("yy", CultureInfo.InvariantCulture));
					i += 2;
				}
				else if (u == 'M' && run >= 2)
				{
					sb.Append(today.Month.ToString("00", CultureInfo.InvariantCulture));
					i += 2;
				}
				else if (u == 'D' && run >= 2)
				{
					sb.Append(today.Day.ToString("00", CultureInfo.InvariantCulture));
					i += 2;
				}
				else
				{
					sb.Append(c);
					i++;
				}
			}
			if (!counterUsed)
				sb.Append(count.ToString(CultureInfo.InvariantCulture).PadLeft(4, '0'));
			return sb.ToString();
		}

		#endregion
	}
}
