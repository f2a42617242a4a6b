using UniversalMigrator.Agents;
using UniversalMigrator.Common.CosmoLex.Agents;
using UniversalMigrator.Connectivity.CosmoLex;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CosmoLex.Agents;

/// <summary>
/// Base for this service's extractors: the signed-in clients, the ids of the users that attorneys,
/// timekeepers and users become, and the JSON kept as each record's source content.
/// </summary>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	/// <summary>
	/// Items are processed at most as concurrently as web requests are allowed, since a conversion
	/// may call the service.
	/// </summary>
	protected override int? Maximum_Concurrent_Items() => AgentConcurrency.WebRequests;

	protected static string Serialize<T>(T Content) => Agent.Serialize(Content);

	/// <summary>
	/// Attorneys, timekeepers and users are all users in the store; their ids carry the name of their
	/// JSON type, so the three kinds stay apart.
	/// </summary>
	protected static string AttorneyUserId(string? Id) => Frame.PrefixId(nameof(AttorneyJson), Id);

	protected static string TimekeeperUserId(string? Id) => Frame.PrefixId(nameof(TimeKeeperJson), Id);

	protected static string UserUserId(long? Id) => Frame.PrefixId(nameof(UserJson), Id);

	/// <summary>
	/// The user id of the first user that the lookup holds under Name; empty when none does.
	/// </summary>
	protected static string GetUserId(AsyncLookup<string, UserJson> Users, string? Name)
		=> Name.IsNotBlank() && Users.ByIds[Name!].FirstOrDefault() is { } User ? UserUserId(User.Id) : string.Empty;

	/// <summary>
	/// The value as the store keeps it: the trimmed text, or for a pick list or option list the id
	/// of the preset it names (as the custom field definition agent builds it).
	/// </summary>
	protected static string GetCustomFieldValue(CustomFieldValueJson Input)
	{
		var Value = Input.Value.EmptyIfNull().Trim();

		return CustomFieldDefinitionRenderers.Parse(Input.Renderer) is CustomFieldDefinitionRenderer.PickList or CustomFieldDefinitionRenderer.OptionList && Value.IsNotBlank()
			? Frame.AggregateId([$"{Input.DefinitionId}", Value])
			: Value;
	}
}

/// <summary>
/// Helpers the extractors share.
/// </summary>
internal static partial class Agent
{
	public static string Serialize<T>(T Content) => UniversalMigrator.Connectivity.CosmoLex.ConfiguredJsonSerializers.Default.Serialize(Content);
}

/// <summary>
/// Throws where a required value is missing, also inside an expression of an iterator.
/// </summary>
internal static class Throw
{
	public static T Exception_In_Yield<T>() => throw new NullReferenceException($"A required {typeof(T).Name} value is missing.");
}
