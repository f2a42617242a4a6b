/*
 * Holds fixed names for bank-account kinds and a parser that maps free text onto them by keyword.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using static System.TyperefExtensions_Typeref;

using static System.StringExtensions_Cultural;
using static System.StringExtensions_Text;
using static System.StringExtensions_NullAndEmpty;

namespace UniversalMigrator.Storage
{
	public static class GlBankAccountPacketKinds
	{
		public const string Unknown = nameof(Unknown);

		public const string Operating = nameof(Operating);
		public const string Trust = nameof(Trust);
		public const string Checking = nameof(Checking);
		public const string Savings = nameof(Savings);
		public const string CreditCard = nameof(CreditCard);

		/// <summary>
		/// Parses each input in order and returns the first recognised kind, or null when nothing
		/// matches or there is no input.
		/// </summary>
		public static string Parse(params IEnumerable<string> Input)
		=> Input.EmptyIfNull().Select(x => Parse(x))
		.WhereIsNotBlank().FirstOrDefault()
		;
		public static string Parse(string Input)
		{
			var Input_2 = Input.AsText();
			// Keywords are tried in this order, so text that holds several gets the first one;
			// "trust checking" gives Trust. Unmatched text gives null, and the parser never
			// returns Unknown.
			var Result
			= Input_2.Contains("operat") ? Operating
			: Input_2.Contains("trust") ? Trust
			: Input_2.Contains("check") ? Checking
			: Input_2.Contains("saving") ? Savings
			: Input_2.Contains("credit") ? CreditCard
			: null
			;
			return Result;
		}
	}
}
