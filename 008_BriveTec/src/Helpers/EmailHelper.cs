/*
 * Checks whether a string looks like an e-mail address in two passes: the part after the @ is
 * converted to its ASCII (IDN) form, then the whole string is matched against an address pattern.
 * Each regex call has a timeout that turns into false, and the mapping callback reports a rejected
 * domain through a static flag read after the replace.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace BriveTec.Helpers
{
	public static class EmailHelper
	{
		/// <summary>
		/// Set by DomainMapper when IdnMapping rejects the domain; reset at the start of each
		/// IsValidEmail call.
		/// </summary>
		private static bool invalid;
		public static bool IsValidEmail(string strIn)
		{
			invalid = false;
			if (String.IsNullOrEmpty(strIn))
				return false;

			// Use IdnMapping class to convert Unicode domain names.
			try {
				strIn = Regex.Replace(strIn, @"(@)(.+)$", DomainMapper,
									  RegexOptions.None, TimeSpan.FromMilliseconds(200));
			}
			catch (RegexMatchTimeoutException) {
				return false;
			}

			if (invalid)
				return false;

			// Return true if strIn is in valid e-mail format.
			try {
				return Regex.IsMatch(strIn,
					@"^(?("")("".+?(?<!\\)""@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))" +
					@"(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-\w]*[0-9a-z]*\.)+[a-z0-9][\-a-z0-9]{0,22}[a-z0-9]))$",
					RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(250));
			}
			catch (RegexMatchTimeoutException) {
				return false;
			}
		}

		private static string DomainMapper(Match match)
		{
			// IdnMapping class with default property values.
			IdnMapping idn = new IdnMapping();

			string domainName = match.Groups[2].Value;
			try {
				domainName = idn.GetAscii(domainName);
			}
			catch (ArgumentException) {
				invalid = true;
			}
			return match.Groups[1].Value + domainName;
		}
	}
}
