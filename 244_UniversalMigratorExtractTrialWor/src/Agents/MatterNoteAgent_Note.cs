using UniversalMigrator.Extract.TrialWorks.Legacy;

namespace UniversalMigrator.Extract.TrialWorks.Agents;

/// <summary>
/// Turns each note row into a note under the case and the intake that it points to; a note that
/// points to neither makes no valid note.
/// </summary>
internal class MatterNoteAgent_Note : Agent<MatterNote_Note, Include_MatterNote>
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterNote_Note Input, QueryExtractorInputContext InputContext)
	{
		var NoteId = Id_MatterNote_Note(Input.Id);

		foreach (var (Type, Id) in new[] {
			(MigrationDbContextTables.MatterPacket, Id_Matter_CaseTable(Input.MatterId_CaseTable)),
			(MigrationDbContextTables.MatterPacket, Id_Matter_Intake(Input.MatterId_Intake)),
		})
		{
			yield return new Frame<NotePacket>
			{
				Original =
				{
					Id = Frame.AggregateId(NoteId, Id),
					Subject = Input.Subject,
					Description = TextMember.FromText(Input.Description),
					Date = Input.Date,
					Created = { At = Input.Created_At, By = PolymorphicIds.FromUser(Input.Created_By_Name) },
					Updated = { At = Input.Updated_At, By = PolymorphicIds.FromUser(Input.Updated_By_Name) },
					Parent = PolymorphicIds.From(Id, Type),
				},
			}.CreateIfValid();
		}
	}
}
