/*
 * Holds a JSON response pairing an anticipated disbursement's identifier with its full record.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeapDesktop
{
	public record GetAnticipatedDisbursementResponseJson : JsonRecord
	{
		public string AncipatedDisbursementId { get; init; }

		public GetAnticipatedDisbursementJson AnticipatedDisbursement { get; init; }
	}
}
