/*
 * Emits two custom field presets for each legacy case type option, one per case type custom field
 * definition, when the matter custom field preset flag is on.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ClinicCases.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ClinicCases.Agents;

internal class CustomFieldOptions_CaseTypeAgent : Agent<CustomFieldOptions_CaseType, Include_Any>
{
	public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

	protected override async EmittableAsync ConvertItemAsync(CustomFieldOptions_CaseType Input, QueryExtractorInputContext InputContext)
	{
		var Key = $"{Input.Id}";

		if (FlagOptions.IsEnabled(Include_MatterCustomFieldPreset))
			foreach (var Suffix in new[] { CustomField_CaseType_1, CustomField_CaseType_2 })
				yield return new Frame<CustomFieldPresetPacket>
				{
					Original =
					{
						Id   = Frame.AggregateId(Key, Suffix),
						ReferenceCode = Input.ReferenceCode,
						Subject       = Input.Subject,
						CustomFieldDefinition = { Id = Suffix },
					},
				}.CreateIfValid();
	}
}
