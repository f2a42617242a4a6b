/*
 * Turns a date range into a search clause of the form dt(from TO till), where each bound is the
 * count of whole days since 1 January 1900 UTC.
 */
using System;
using System.Net.Http;
using UniversalMigrator.Common;

namespace UniversalMigrator.Connectivity.NetDocuments
{
	public record AbsoluteDateSearchValue : SearchValue
	{
		public DateTimeOffset From { get; init; }
		public DateTimeOffset Till { get; init; }

		private static string Offset(DateTimeOffset Date)
		{
			var Start = new DateTimeOffset(1900, 1, 1, 0, 0, 0, TimeSpan.Zero);
			// The cast truncates toward zero, so 1900-01-11 12:00 UTC gives 10.
			int Minutes = (int)(Date - Start).TotalDays;
			return $"{Minutes}";
		}

		public override string GetSearchString()
		{
			string FromOffset = Offset(From);
			string TillOffset = Offset(Till);
			return "dt(" + FromOffset + " TO " + TillOffset + ")";
		}
	}
}
