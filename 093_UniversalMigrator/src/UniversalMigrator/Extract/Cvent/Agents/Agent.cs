/*
 * Base for the Cvent extractor agents: for each input item it looks up the default API client and
 * user, bundles them into an AgentContext and hands that to the subclass's three-argument
 * conversion, while capping concurrent items at the web-request limit.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using App.Resources;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Cvent.Agents;
using UniversalMigrator.Connectivity.Cvent;
using UniversalMigrator.Storage;

#nullable enable

namespace UniversalMigrator.Extract.Cvent.Agents
{
	// Agent engine
	abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs> where TOptions : class
	{
		protected sealed override IAsyncEnumerable<object> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext)
		{
			// Stays empty when either the default client or the default user is missing, so the
			// item yields nothing instead of failing.
			IAsyncEnumerable<object> output = AsyncEnumerable.Empty<object>();

			ApiClient? source = ApiClients.DefaultClient;

			if (source != null)
			{
				var user = ApiClients.DefaultUser;

				if (user != null)
				{
					AgentContext Context = new AgentContext
					{
						ApiClient = source,
						User = user,
					};

					output = ConvertItemAsync(Input, InputContext, Context);
				}
			}

			return output;
		}

		protected abstract IAsyncEnumerable<object> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext, AgentContext AgentContext);

		protected override int? Maximum_Concurrent_Items() => AgentConcurrency.WebRequests;

		public required ApiClientInfoResults ApiClients { protected get; init; }

		protected string GetViewUrl(object Input)
		{
			// Fallback used when no default client is available.
			string output = StringTable.GetString24();

			if (ApiClients.DefaultClient is ApiClient source)
			{
				output = source.GetViewUrl(Input);
			}

			return output;
		}

		protected static string GetContactId(string Id) => Frame.PrefixId(StringTable.GetString25(), Id);

		/// <summary>
		/// A null Id interpolates to an empty string before the prefix is applied.
		/// </summary>
		protected static string GetUserId(long? Id) => Frame.PrefixId(StringTable.GetString26(), $"{Id}");
	}
}
