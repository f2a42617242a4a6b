using UniversalMigrator.Agents;
using UniversalMigrator.Common.Tornedex.Caching;
using UniversalMigrator.Connectivity.DynamicsBase;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tornedex.Agents;

/// <summary>
/// Turns each choice of the contacts' gender field into a preset of the contact gender custom
/// field; a contact's value is the preset of its choice (see ContactAgent).
/// </summary>
internal class GenderPicklistAgent : Agent<OptionSetDefinitionJsonOption, Include_Any>
{
	public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }
	public required ContactCustomFieldDefinitionCache CustomFieldDefinitions { protected get; init; }

	protected override IAsyncEnumerable<OptionSetDefinitionJsonOption> GetItemsAsync(CancellationToken Token)
		=> CustomFieldDefinitions.Values.GetChoices(ChoiceFields.Gender).ToAsyncEnumerable();

	protected override async IAsyncEnumerable<object> ConvertItemAsync(OptionSetDefinitionJsonOption Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		if (Include_ContactCustomFieldPreset.IsEnabled())
		{
			yield return ChoiceFields.CreatePreset(Input, GetGenderId(Input.Value), CustomFieldDefinitionPacketNames.Gender, Serialize(Input));
		}
	}
}

/// <summary>
/// Turns each choice of the contacts' marital status field into a preset of the contact marital
/// status custom field (see GenderPicklistAgent).
/// </summary>
internal class MaritalStatusPicklistAgent : Agent<OptionSetDefinitionJsonOption, Include_Any>
{
	public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }
	public required ContactCustomFieldDefinitionCache CustomFieldDefinitions { protected get; init; }

	protected override IAsyncEnumerable<OptionSetDefinitionJsonOption> GetItemsAsync(CancellationToken Token)
		=> CustomFieldDefinitions.Values.GetChoices(ChoiceFields.MaritalStatus).ToAsyncEnumerable();

	protected override async IAsyncEnumerable<object> ConvertItemAsync(OptionSetDefinitionJsonOption Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		if (Include_ContactCustomFieldPreset.IsEnabled())
		{
			yield return ChoiceFields.CreatePreset(Input, GetMaritalStatusId(Input.Value), CustomFieldDefinitionPacketNames.Marriage_Status, Serialize(Input));
		}
	}
}

internal static class ChoiceFields
{
	/// <summary>
	/// The contact fields (logical names) whose choices are the gender and marital status presets.
	/// </summary>
	public const string Gender = "gendercode";

	public const string MaritalStatus = "familystatuscode";

	public static IEnumerable<OptionSetDefinitionJsonOption> GetChoices(this IEnumerable<AttributeMetadataJson> Fields, string LogicalName)
		=> (Fields.OfType<PicklistAttributeMetadataJson>().FirstOrDefault(x => x.LogicalName.AsText().Equals(LogicalName))?.OptionSet).GetOptions();

	public static Frame<CustomFieldPresetPacket> CreatePreset(OptionSetDefinitionJsonOption Input, string Id, string FieldName, string Content)
		=> new Frame<CustomFieldPresetPacket>
		{
			Original =
			{
				Id = Id,
				Subject = Input.Label?.UserLocalizedLabel?.Label ?? string.Empty,
				Description = Input.Description?.UserLocalizedLabel?.Label ?? string.Empty,
				CustomFieldDefinition = { Id = Frame.AggregateId(MigrationDbContextTables.ContactPacket, FieldName) },
			},
			Source = { Content = Content },
		}.Create();
}
