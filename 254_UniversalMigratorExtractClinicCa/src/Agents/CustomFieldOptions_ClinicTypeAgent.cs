using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ClinicCases.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ClinicCases.Agents;

/// <summary>
/// Each clinic type option becomes a preset of the clinic type field, under the id that
/// <c>GetClinicType_Id</c> gives the matters that name it.
/// </summary>
internal class CustomFieldOptions_ClinicTypeAgent : Agent<CustomFieldOptions_ClinicType, Include_Any>
{
	public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

	protected override async EmittableAsync ConvertItemAsync(CustomFieldOptions_ClinicType Input, QueryExtractorInputContext InputContext)
	{
		if (FlagOptions.IsEnabled(Include_MatterCustomFieldPreset))
			yield return new Frame<CustomFieldPresetPacket>
			{
				Original =
				{
					Id = Frame.AggregateId($"{Input.Id}", CustomField_ClinicType),
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Subject,
					CustomFieldDefinition = { Id = CustomField_ClinicType },
				},
			}.CreateIfValid();
	}
}
