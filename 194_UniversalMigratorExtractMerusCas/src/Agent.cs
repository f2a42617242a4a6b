/*
 * Serves as the shared base for MerusCase extractor agents. Each input item is converted only when
 * a default API client is available, and then the work passes to the subclass's ConvertItemAsync
 * overload together with that client. Without a default client, an item yields an empty sequence
 * and GetViewUrl returns VALUES.Static_.Nothing. Item concurrency is capped at
 * AgentConcurrency.WebRequests. Static helpers build prefixed migration ids, parse dates, and
 * format or serialize text for subclasses.
 */
using System;
using System.Runtime.CompilerServices;
using Dispatcher;
using Framework;
using Framework.Numbers;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Builder;
using UniversalMigrator.Builder.Results;
using UniversalMigrator.Common.MerusCase.Agents;
using UniversalMigrator.Connectivity.MerusCase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MerusCase.Agents;



internal abstract class Agent<TData, TOptions>
	: QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	/// <summary>
	/// DefaultClient is checked for null on every use below, not once up front.
	/// </summary>
	public required ApiClientInfoResults ApiClients { protected get; init; }



	/// <summary>
	/// Limits how many items are converted at the same time to the limit kept for web requests.
	/// </summary>
	protected override int? Maximum_Concurrent_Items()
		=> AgentConcurrency.WebRequests;



	protected sealed override IAsyncEnumerable<object> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext)
	{
		// Starting from an empty sequence means a missing default client produces no records
		// rather than an error.
		var output = AsyncEnumerable.Empty<object>();

		if (ApiClients.DefaultClient is { } api_client)
		{
			output = ConvertItemAsync(Input, InputContext, api_client);
		}

		return output;
	}

	protected string GetViewUrl(object Input)
	{
		var output = VALUES.Static_.Nothing;

		if (ApiClients.DefaultClient is { } api_client)
		{
			output = api_client.GetViewUrl(Input);
		}

		return output;
	}



	/// <summary>
	/// Subclasses do the real conversion here and receive a client that is already known to be
	/// non-null.
	/// </summary>
	protected abstract IAsyncEnumerable<object> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext, ApiClient ApiClient);



	#region Custom conversion methods | Sync

	protected static DateTimeOffset? MerusDate(string? Input)
	{
		return Input.Parse().AsDateTimeOffset().TryGetValue();
	}

	protected static string GetMatterCategoryId(string? Id)
	{
		return Frame.PrefixId(VALUES.Static_.Merus_Case_Category, Id);
	}

	protected static string GetCourtId(long? Id)
	{
		return Frame.PrefixId(VALUES.Static_.Merus_Court, Id);
	}

	protected static string GetPartyGroupId(long? Id)
	{
		return Frame.PrefixId(VALUES.Static_.Merus_PartyGroup, Id);
	}

	protected static string GetPeopleTypeId(long? Id)
	{
		return Frame.PrefixId(VALUES.Static_.Merus_PeopleType, Id);
	}

	protected static string GetMatterCustomFieldDefinitionId(long? Id)
	{
		return Frame.PrefixId(VALUES.Static_.Merus_CustomField, Id);
	}

	protected static string GetMatterCustomFieldValueId(long? Id)
	{
		return Frame.PrefixId(VALUES.Static_.Merus_CustomFieldValue, Id);
	}

	/// <summary>
	/// FromMatterId is passed as an extra id part, so a list id is qualified by its matter; a null
	/// FromMatterId interpolates to an empty string.
	/// </summary>
	protected static string GetActivityListId(long? Id, long? FromMatterId)
	{
		return Frame.PrefixId(VALUES.Static_.Merus_ActivityList, Id, $"{FromMatterId}");
	}

	/// <summary>
	/// Gives subclasses a short name for the empty string.
	/// </summary>
	protected static string Empty => string.Empty;

	/// <summary>
	/// The text with its numbered places ({0}, {1} …) filled from the values given.
	/// </summary>
	protected static string _(string Text, params object?[] Values)
		=> Values.Length == 0 ? Text : string.Format(System.Globalization.CultureInfo.InvariantCulture, Text, Values);

	/// <summary>
	/// The record as JSON, as the client's serializer writes it.
	/// </summary>
	protected static string SerializeToString<T>(T Content) => AgentExtensions.Serialize(Content);

	#endregion

}
