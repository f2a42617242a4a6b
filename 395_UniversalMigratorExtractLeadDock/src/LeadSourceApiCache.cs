/*
 * Defines a query, a cache built on that query, and a name lookup built on that cache, all over
 * LeadSourceJson records keyed by long id. The lookup re-keys the records by SourceName.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UniversalMigrator.Connectivity.LeadDocket;
using System.Text.Json;
using UniversalMigrator.Common.LeadDocket.Caching;

namespace UniversalMigrator.Extract.LeadDocket
{
	public class LeadSourceApiQuery : ApiQuery<long, LeadSourceJson>
	{
		public LeadSourceApiQuery()
		{

		}
	}


	public class LeadSourceApiCache : AsyncDictionary<long, LeadSourceJson, LeadSourceJson>.FromQuery<LeadSourceApiQuery>
	{
		public  LeadSourceApiCache()
		{

		}
	}


	public class LeadSourceApiLookup_ByName : AsyncLookup<string, LeadSourceJson, LeadSourceJson>.FromQuery<LeadSourceApiCache>
	{
		protected override string GetId(LeadSourceJson Input) => Input.SourceName;
		/// <summary>
		/// Names are compared with invariant culture and ignoring case, so "Referral" and
		/// "REFERRAL" map to the same key.
		/// </summary>
		protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;
	}
}
