/*
 * Reads each credit query item's Id, then ends conversion without yielding any output.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tornedex;

namespace UniversalMigrator.Extract.Tornedex.Agents
{
	class CreditAgent : QueryAgent<CreditJson, Include_Any>
	{


		public required Include_ArPayment Include_ArPayment { protected get; init; }
		protected override async IAsyncEnumerable<object> ConvertItemAsync(CreditJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
		{

			string Id = Input.Id.OrThrow(() => new NotImplementedException());

			// yield break makes this an async iterator that completes empty; without any yield,
			// the method would not compile.
			yield break;

		}//func

	}//class
}//ns
