namespace ra.port.eGatewayLib
{
using System;


	/// <summary>
	/// Purpose: This Class used to Generate Next SCN No
	/// </summary>
	public class GetNextSCNNo
	{
		/// <summary>
		/// Holds the reason for the last failure; a later successful call does not clear it.
		/// </summary>
		public string errMsg = "";
		
		public GetNextSCNNo()
		{
			
		}

		///<summary>
		///Return Next SCN No and assign it to scnNext
		///</summary>
		///<param name="scnNow">Specify Current SCN No</param>
		///<param name="scnNext">Reterieve Next SCN No</param>
		///<returns>True if successfully reterieve Next Scn No / False if having problem occur</returns>
		public bool NextScnNo(string scnNow, ref string scnNext)
		{
			bool valid = false; 
			if(scnNow.Length!=4)
			{
				errMsg = "Invalid SCN No length " + scnNow.Length.ToString() + ".";
				return valid;
			}

			string first = scnNow.Substring(0,1);
			string second = scnNow.Substring(1,1);
			string third = scnNow.Substring(2,1);
			string fourth = scnNow.Substring(3,1);

			// Each helper returns an empty string when it has no next value, and the check below
			// turns such an empty result into a failure.
			string rtnFirst = GetFirst();
			string rtnSecond = GetSecond(second,third,fourth);
			string rtnThird = GetThirdDigit(third,fourth);
			string rtnFourth = GetNextDigit(fourth);

			if(rtnFirst!="" && rtnSecond!="" && rtnThird!="" && fourth!="")
			{
				scnNext = rtnFirst + rtnSecond + rtnThird + rtnFourth;
				valid = true;
			}
			else
			{
				errMsg = "SCN No exist limit.";
			}

			return valid;
		}
		
		/// <summary>
		/// The letters step down by one per year. A year that is not in the switch returns "",
		/// which makes NextScnNo fail with the limit message.
		/// </summary>
		private string GetFirst()
		{
			string first = "";
			DateTime dtm = DateTime.Today;
			switch(dtm.Year)
			{
				case 2003:
					first = "Z"; break;
				case 2004: 
					first = "Y"; break;
				case 2005: 
					first = "X"; break;
				case 2006: 
					first = "W"; break;
				case 2007: 
					first = "V"; break;
				case 2008: 
					first = "U"; break;
				case 2009: 
					first = "T"; break;
				case 2010: 
					first = "S"; break;
				case 2011: 
					first = "R"; break;
				case 2012: 
					first = "Q"; break;
				case 2013: 
					first = "P"; break;
				case 2014: 
					first = "N"; break;
				case 2015: 
					first = "M"; break;
				case 2016: 
					first = "L"; break;
				case 2017: 
					first = "K"; break;
				case 2018: 
					first = "J"; break;
				case 2019: 
					first = "I"; break;
				case 2020:
					first = "H"; break;
				case 2021: 
					first = "G"; break;
				case 2022: 
					first = "F"; break;
				case 2023: 
					first = "E"; break;
				case 2024: 
					first = "D"; break;
				case 2025: 
					first = "C"; break;
				case 2026: 
					first = "B"; break;
				case 2027: 
					first = "A"; break;
			}
			return first;
		}

		/// <summary>
		/// The second position changes only when the lower two are Z and 9, their last state before
		/// both wrap. Digits 0–8 add one, "9" becomes "A" through GetNextAlphabet, "Z" goes back to
		/// "1", and a character with no mapping gives "".
		/// </summary>
		private string GetSecond(string second, string third, string fouth)
		{
			string str = "";
			if(third=="Z" && fouth=="9")
			{
				if(IsDigit(second) && second!="9")
				{
					str = (Convert.ToInt16(second) + 1).ToString();
				}
				else
				{
					if(second=="Z")
					{
						str = "1";
					}
					else
					{
						str = GetNextAlphabet(second);
					}
				}
			}
			else
			{
				str = second;
			}

			return str;
		}

		private string GetNextAlphabet(string a)
		{
			string str = "";
			switch(a)
			{
				case "9": str = "A"; break;

				case "A": str = "B"; break;
				case "B": str = "C"; break;
				case "C": str = "D"; break;
				case "D": str = "E"; break;
				case "E": str = "F"; break;
				case "F": str = "G"; break;
				case "G": str = "H"; break;
				case "H": str = "J"; break;
				case "J": str = "K"; break;
				case "K": str = "L"; break;
				case "L": str = "M"; break;
				case "M": str = "N"; break;
				case "N": str = "P"; break;
				case "P": str = "Q"; break;
				case "Q": str = "R"; break;
				case "R": str = "S"; break;
				case "S": str = "T"; break;
				case "T": str = "U"; break;
				case "U": str = "V"; break;
				case "V": str = "W"; break;
				case "W": str = "X"; break;
				case "X": str = "Y"; break;
				case "Y": str = "Z"; break;
			}
			return str;
		}
		
		/// <summary>
		/// 9 wraps to 1, not 0, so a 0 appears only if the input already had one. Input that
		/// Convert.ToInt16 cannot parse throws a FormatException.
		/// </summary>
		private string GetNextDigit(string digit)
		{
			string str = "";
			int intDigit = Convert.ToInt16(digit);
			if(intDigit==9)
				str = "1";
			else
			{
				intDigit+=1;
				str = intDigit.ToString();
			}
			return str;
		}
				
		/// <summary>
		/// Advances only when the fourth position is 9: for example "5" becomes "6", "9" becomes
		/// "A", "Z" becomes "1" and "K" becomes "L"; otherwise the third position is kept.
		/// </summary>
		private string GetThirdDigit(string third, string fourth)
		{
			string str = "";
			if(fourth=="9")
			{
				if(IsDigit(third) && third!="9")
				{
					str = (Convert.ToInt16(third) + 1).ToString();
				}
				else
				{
					if(third=="Z")
					{
						str = "1";
					}
					else if(third=="9")
					{
						str = "A";
					}
					else
					{
						str = GetNextAlphabet(third);
					}
				}
			}
			else
			{
				str = third;
			}

			return str;
		}

		/// <summary>
		/// Accepts anything Convert.ToInt16 can parse. The callers pass single characters from
		/// Substring, so in practice it tests for "0" to "9".
		/// </summary>
		private bool IsDigit(string s)
		{
			bool isdigit = false;
			try
			{
				Int16 i = Convert.ToInt16(s);
				isdigit = true;
			}
			catch
			{
				isdigit = false;
			}
			return isdigit;
		}
	}
}
