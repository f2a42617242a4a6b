/*
 * Links from a cost to its adder, case, contact, payment method and cost code, each an
 * ItemIdReferenceJson keyed by String.
 */
using System;

namespace UniversalMigrator.Connectivity.CasePeer
{
	public record CostJsonRelationships: System.Text.Json.JsonRecord
	{
		public ItemIdReferenceJson<String> Added_By { get; init; }
		
		public ItemIdReferenceJson<String> Case { get; init; }
		
		public ItemIdReferenceJson<String> Contact { get; init; }
		
		public ItemIdReferenceJson<String> Payment_Method { get; init; }
		
		public ItemIdReferenceJson<String> Cost_Code { get; init; }
		public CostJsonRelationships() {}
	}
}
