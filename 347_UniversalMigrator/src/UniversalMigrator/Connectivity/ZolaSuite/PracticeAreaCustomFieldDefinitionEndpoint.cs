/*
 * Lists practice area custom screens by fetching the whole field definition array in one request,
 * then yielding its elements one by one to the async consumer.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Net.Http;
using System.Threading;

namespace UniversalMigrator.Connectivity.ZolaSuite
{
	public class PracticeAreaCustomFieldDefinitionEndpoint : Endpoint,
		IListEndpoint<PracticeAreaCustomScreenJson>
	{
		public async IAsyncEnumerable<PracticeAreaCustomScreenJson> ListAsync(CancellationToken Token)
		{
			var url = AbsoluteUri(Uri_PracticeArea_CustomField_FieldDefinition);
			var ret = await ApiClient.GetUriAsync<ImmutableArray<PracticeAreaCustomScreenJson>?>(url, Token);
			foreach (var fieldDefJson in ret.Value)
			{
				yield return fieldDefJson;
			}
		}
	}
}
