using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ClinicCases.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ClinicCases.Agents;

/// <summary>
/// The clinic types are the practice areas too: a matter's practice area is its clinic type, under
/// the id that <c>GetClinicType_Id</c> gives.
/// </summary>
internal class PracticeAreaAgent : Agent<CustomFieldOptions_ClinicType, Include_PracticeArea>
{
	protected override async EmittableAsync ConvertItemAsync(CustomFieldOptions_ClinicType Input, QueryExtractorInputContext InputContext)
	{
		yield return new Frame<PracticeAreaPacket>
		{
			Original =
			{
				Id = Frame.AggregateId($"{Input.Id}", CustomField_ClinicType),
				ReferenceCode = Input.ReferenceCode,
				Subject = Input.Subject,
			},
		}.CreateIfValid();
	}
}
