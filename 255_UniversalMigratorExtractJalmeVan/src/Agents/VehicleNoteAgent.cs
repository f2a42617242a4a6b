/*
 * Converts each legacy VehicleNote into at most one NotePacket frame whose parent is the note's
 * matter, yielding nothing when the matter-note include is off or the note text is blank.
 */
using VehicleNote = UniversalMigrator.Extract.JalmeVan.Legacy.VehicleNote;

namespace UniversalMigrator.Extract.JalmeVan.Agents;

internal class VehicleNoteAgent : Agent<VehicleNote, Include_Any>
{
    protected override async IAsyncEnumerable<object> ConvertItemAsync(VehicleNote Input, QueryExtractorInputContext InputContext)
    {
        string VehicleNoteId = GetVehicleNoteId(Input.Id);

        // Both conditions must hold, otherwise the enumeration ends empty.
        if (Include_MatterNote.IsEnabled() && Input.Note.IsNotBlank())
        {
            yield return new Frame<NotePacket>
            {
                Original =
                {
                    Id = VehicleNoteId,
                    Subject = Note_Subject_Vehicle,
                    Description = TextMember.FromText(Input.Note),
                    Parent = PolymorphicIds.From(GetMatterId(Input.Matter_Id), MigrationDbContextTables.MatterPacket),
                },
                Source = { Content = SerializeToString(Input.Raw_Content) },
            }.CreateIfValid();
        }
    }


    /// <summary>
    /// Must be set at initialization; its IsEnabled result gates all note output.
    /// </summary>
    public required Include_MatterNote Include_MatterNote { protected get; init; }
}
