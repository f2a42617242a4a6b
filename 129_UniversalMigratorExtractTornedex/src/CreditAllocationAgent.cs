/*
 * Handles credit allocation query items by reading each one's Id, then finishing without yielding
 * any output object.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tornedex;

namespace UniversalMigrator.Extract.Tornedex.Agents
{
	class CreditAllocationAgent : QueryAgent<CreditAllocationJson, Include_Any>
	{


		public required Include_ArPayment Include_ArPayment { protected get; init; }
		protected override async IAsyncEnumerable<object> ConvertItemAsync(CreditAllocationJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
		{

			string Id = Input.Id.OrThrow(() => new NotImplementedException());

			// A yield statement is required for an async method returning IAsyncEnumerable; yield
			// break gives an empty sequence.
			yield break;

		}//func

	}//class
}//ns
