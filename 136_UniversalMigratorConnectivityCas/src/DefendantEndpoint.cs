/*
 * Query endpoint for DefendantJson items keyed by String, with no members of its own.
 */
using System;

namespace UniversalMigrator.Connectivity.CasePeer
{
	public class DefendantEndpoint: QueryEndpoint<DefendantJson, String>
	{
		public DefendantEndpoint(  ) {}
	}
}
