/*
 * Query endpoint for CostJson items keyed by String, with nothing beyond its base.
 */
using System;

namespace UniversalMigrator.Connectivity.CasePeer
{
	public class CostEndpoint: QueryEndpoint<CostJson, String>
	{
		public CostEndpoint(  ) {}
	}
}
