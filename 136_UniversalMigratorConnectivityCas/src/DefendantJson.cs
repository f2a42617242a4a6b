/*
 * Defendant item: JsonBase over a String id, attributes and relationships.
 */
using System;

namespace UniversalMigrator.Connectivity.CasePeer
{
	public record DefendantJson: JsonBase<String, DefendantJsonAttributes, DefendantJsonRelationships>
	{
		public DefendantJson() {}
	}
}
