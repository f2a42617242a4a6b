using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ClinicCases.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ClinicCases.Agents;

/// <summary>
/// Each court option becomes a preset of the court field, under the id that <c>GetCourt_Id</c>
/// gives the matters that name it.
/// </summary>
internal class CustomFieldOptions_CourtsAgent : Agent<CustomFieldOptions_Courts, Include_Any>
{
	public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

	protected override async EmittableAsync ConvertItemAsync(CustomFieldOptions_Courts Input, QueryExtractorInputContext InputContext)
	{
		if (FlagOptions.IsEnabled(Include_MatterCustomFieldPreset))
			yield return new Frame<CustomFieldPresetPacket>
			{
				Original =
				{
					Id = Frame.AggregateId($"{Input.Id}", CustomFieldDefinitionPacketNames.Court),
					Subject = Input.Subject,
					CustomFieldDefinition = { Id = CustomFieldDefinitionPacketNames.Court },
				},
			}.CreateIfValid();
	}
}
