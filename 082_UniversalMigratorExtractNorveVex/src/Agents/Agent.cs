using UniversalMigrator.Agents;
using UniversalMigrator.Extract.NorveVex.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.NorveVex.Agents;

/// <summary>
/// Base for the extraction agents: unless an agent reads a cache of its own, its items of TData
/// come straight from the legacy database; the helpers give the ids of the custom field presets
/// and picklists that contact values point at.
/// </summary>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	public required LegacyDatabase LegacyDb { protected get; init; }

	protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token) => LegacyDb.ListAsync<TData>(Token);

	protected static string GetGenderId(ContactGender Gender) => Frame.AggregateId(CustomFieldDefinitionPacketNames.Gender, $"{Gender}");

	protected static string GetMaritalStatusId(long? Id) => Frame.PrefixId(CustomFieldDefinitionPacketNames.Marriage_Status, Id);

	protected static string GetEthnicityId(long? Id) => Frame.PrefixId(CustomFieldDefinitionPacketNames.Ethnicity, Id);

	protected static string GetEyeColorId(long? Id) => Frame.PrefixId(CustomFieldDefinitionPacketNames.EyeColor, Id);

	protected static string GetHairColorId(long? Id) => Frame.PrefixId(CustomFieldDefinitionPacketNames.HairColor, Id);

	/// <summary>
	/// The custom picklist (one of the five picklist slots of a contact) and an item of it.
	/// </summary>
	protected static string GetCustomPicklistId(long Id) => Frame.PrefixId(nameof(CustomPicklistLabel), Id);

	protected static string GetCustomPicklistItemId(long? Id) => Frame.PrefixId(nameof(CustomPicklistItem), Id);
}
