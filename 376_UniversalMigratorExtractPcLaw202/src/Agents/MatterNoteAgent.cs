/*
 * Turns one matter's note record into note packets, one for each entry of its case-note and
 * collection-note lists, and parents every packet to the matter packet. Each packet goes through
 * CreateIfValid before it is yielded.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.PcLaw2021.Legacy;
using static UniversalMigrator.Extract.PcLaw2021.SourceText;
namespace UniversalMigrator.Extract.PcLaw2021.Agents;

internal class MatterNoteAgent : Agent<MatterNote, 
    Include_MatterNote>
{
   protected override async IAsyncEnumerable<object?> ConvertItemAsync(MatterNote Input, 
        QueryExtractorInputContext InputContext)
    {
        var matterId = $"{Input.MatterId}";
        // Each list is paired with a type text from asc() or asd(). That type becomes part of the
        // aggregate id, next to the matter id and the note id, so the two note kinds get separate
        // ids.
        var notes = new[]
        {
            (asc(), Input.CaseNotes()),
            (asd(), Input.CollectionNotes())
        };
        // Case notes are yielded before collection notes. An empty list yields nothing for its
        // type.
        foreach (var (type, list) in notes)
            foreach (var (noteId, document) in list)
                yield return new Frame<NotePacket>
                        {
                            Original =
                            {
                                Id = Frame.AggregateId(matterId, type, $"{noteId}"),
                                Description = TextMember.FromText(document),
                                Parent = PolymorphicIds.From(matterId, MigrationDbContextTables.MatterPacket)
                            }
                        }
                    .CreateIfValid();
    }
}
