/*
 * Turns each legacy matter action into one note packet attached to its matter. The four note
 * fields become the description, and the issue and action types become the subject.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.EltaRa.Agents;

internal class MatterActionNoteAgent : Agent<Legacy.MatterAction, Include_MatterNote>
{
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.MatterAction Input, QueryExtractorInputContext InputContext)
    {
        // When the action has no Id, the ItemZero value is used in its place.
        string myId = Frame.AggregateId(o.MatterActionNote(), Input.Id ?? o.ItemZero());
        // Blank note fields are dropped before joining, so if only Notes_Now and Notes_Social are
        // set, the description has two lines.
        string note = new[]{ Input.Notes_Now, Input.Notes_Next, Input.Notes_Social, Input.Notes_Spiritual }.WhereIsNotBlank().JoinLine();
        var p = new Frame<NotePacket>();
        p.Original.Id = myId;
        p.Original.Subject = new[]{ Input.IssueType1, Input.IssueType2, Input.ActionType1 }.WhereIsNotBlank().JoinSeparator();
        p.Original.Description = TextMember.FromText(note);
		// The parent is named by the explicit MatterPacket table rather than by a helper like
		// FromContact.
		p.Original.Parent = PolymorphicIds.From(Input.MatterId, MigrationDbContextTables.MatterPacket);
		p.Original.Created.At = Input.Created_At?.ToDateTime();
        p.Original.Created.By = PolymorphicIds.FromUser($"{Input.Created_By}");
        p.Original.Updated.At = Input.Updated_At?.ToDateTime();
        p.Original.Updated.By = PolymorphicIds.FromUser($"{Input.Updated_By}");
        yield return p.Create();
    }
}
