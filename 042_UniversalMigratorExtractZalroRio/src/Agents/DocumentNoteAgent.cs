/*
 * Maps each DocumentNote to a NotePacket attached to its document file, but only when the
 * document-file-note include switch is enabled.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ZalroRio.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZalroRio.Agents;

internal class DocumentNoteAgent : Agent<DocumentNote, Include_Any>
{
    public required Include_DocumentFileNote Include_DocumentFileNote { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentNote Input, QueryExtractorInputContext InputContext)
    {
        // Frame.AggregateId combines the source id with a suffix, so the note does not use the
        // bare id.
        var id = Frame.AggregateId($@"{Input.Id}", ObfuscatedText.NoteIdSuffix());
        if (Include_DocumentFileNote.IsEnabled(false))
        {
            // CreateIfValid builds the frame and its result is yielded unchanged. Created.At is
            // moved into TargetTimeZone and Created.By is mapped as a user id.
            var dc = new Frame<NotePacket>
            {
                Original =
                {
                    Id                    = id,
                    Description           = TextMember.FromText(Input.Description),
                    Parent                = PolymorphicIds.From($@"{Input.Document_Id}", MigrationDbContextTables.DocumentFilePacket),
                    Created =
                    {
                        At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser($@"{Input.Created_ById}")
                    }
                }
            }.CreateIfValid();
            yield return dc;
        }
    }
}
