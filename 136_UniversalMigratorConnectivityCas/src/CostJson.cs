/*
 * Cost item: JsonBase over a String id, CostJsonAttributes and CostJsonRelationships.
 */
using System;

namespace UniversalMigrator.Connectivity.CasePeer
{
	public record CostJson: JsonBase<String, CostJsonAttributes, CostJsonRelationships>
	{
		public CostJson() {}
	}
}
