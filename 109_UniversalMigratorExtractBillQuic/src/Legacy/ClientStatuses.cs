/*
 * Turns the text status codes "0" and "1" into Active and Inactive. Any other input, including
 * null, gives Unknown.
 */
using System.Data.Common;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.BillQuick.Legacy
{
	internal static class ClientStatuses
	{
		public static ClientStatus TryParse(string? Input)
		{
			return Input switch
			{
				"0" => ClientStatus.Active,
				"1" => ClientStatus.Inactive,
				_ => ClientStatus.Unknown,
			};
		}
	}
}
