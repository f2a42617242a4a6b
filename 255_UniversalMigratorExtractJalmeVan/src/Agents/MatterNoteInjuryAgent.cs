/*
 * Turns one legacy matter injury record into a note under its matter, with a fixed injury subject.
 * The raw source content is kept alongside the note.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.JalmeVan.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.JalmeVan.Agents;

internal class MatterNoteInjuryAgent : Agent<MatterNoteInjury, Include_Any>
{
    public required Include_MatterNote Include_MatterNote { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterNoteInjury Input, QueryExtractorInputContext InputContext)
    {
        // The id comes from the injury's own id generator, not the one used for plain matter
        // notes.
        string NoteId = GetMatterNoteInjuryId(Input.Id);

        // A record with a blank description produces nothing. Only the id, subject, description
        // and parent are set; status and dates are left unset.
        if (FlagOptions.IsEnabled (Include_MatterNote) && Input.Description.IsNotBlank())
            yield return new Frame<NotePacket>()
            {

                Original =
                {

                    Id = NoteId,

                    Subject = Note_Subject_Injury,
                    Description = TextMember.FromText(Input.Description),

                    Parent =PolymorphicIds.From(GetMatterId (Input.Matter_Id), MigrationDbContextTables.MatterPacket),

                },

                Source =
                {

                    Content = SerializeToString (Input.Raw_Content)

                }

            }.CreateIfValid();

    }

}
