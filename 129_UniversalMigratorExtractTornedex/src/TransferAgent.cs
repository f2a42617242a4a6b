/*
 * Reads each transfer query item's Id and then ends the conversion with an empty output sequence.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tornedex;

namespace UniversalMigrator.Extract.Tornedex.Agents
{
	class TransferAgent : QueryAgent<TransferJson, Include_Any>
	{


		public required Include_GlTransaction Include_GlTransaction { protected get; init; }
		protected override async IAsyncEnumerable<object> ConvertItemAsync(TransferJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
		{

			string Id = Input.Id.OrThrow(() => new NotImplementedException());

			// yield break keeps this an async iterator; without any yield, the IAsyncEnumerable
			// return type would not compile.
			yield break;

		}//func

	}//class
}//ns
