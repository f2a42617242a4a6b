using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.VFairs.Agents;

/// <summary>
/// Base for this extractor's query agents: the ids they give the records, and the source record as
/// the service's serializer writes it. Booths and attendees both become contacts, so their ids
/// carry different prefixes.
/// </summary>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	protected static string Serialize<T>(T Content) => ConfiguredJsonSerializers.Default.Serialize(Content);

	protected static string GetBoothId(long? Id) => Frame.PrefixId("booth", Id);

	protected static string GetContactId(long? Id) => Frame.PrefixId("contact", Id);

	protected static string GetEventId(string Id) => Frame.PrefixId("event", Id);

	protected static string GetEventCategoryId(string Id) => Frame.PrefixId("eventcategory", Id);
}
