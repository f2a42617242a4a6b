/*
 * Converts each legacy note row into a NotePacket whose parent is a matter or a document file,
 * chosen by comparing the row's TableName with two constants. Each branch also needs its own
 * include switch to be enabled and a non-empty description. Rows that fail both branches yield
 * nothing. Frames are built with CreateIfValid instead of Create.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.MireLia.Legacy;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.MireLia.Agents;

internal class NoteAgent : Agent<Note, Include_Any>
{
    public required Include_MatterNote Include_MatterNote { protected get; init; }
	public required Include_DocumentFileNote Include_DocumentFileNote { protected get; init; }
	public required UserCache_ByReferenceCode UserCache { protected get; init; }
	public required CodeCache_ByReferenceCode CodeCache { protected get; init; }

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(Note Input, QueryExtractorInputContext InputContext)
	{
        // The note id joins all four parts of the tuple key, and the third and fourth parts are
        // converted to strings first.
        string? note_Id = Frame.AggregateId(Input.Id.Item1, Input.Id.Item2, $"{Input.Id.Item3}", $"{Input.Id.Item4}");
        // Parent_Id is stored without its target table; each branch below pairs it with a table.
        string? parent_Id = $"{Input.Parent_Id}";

        if (Include_MatterNote.IsEnabled()
         && Input.TableName == NoteTableName_Matters
         && Input.Description.IsNotNullOrEmpty()
        ) 
        {
            // The parent is a polymorphic id that pairs parent_Id with the matter table.
            yield return new Frame<NotePacket>()
            {
                Original =
                {
                    Id = note_Id,

                    Description = TextMember.FromText(Input.Description),
                    Parent = UniversalMigrator.Storage.PolymorphicIds.From(
                        parent_Id,
                        MigrationDbContextTables.MatterPacket
                    )
                }
            }.CreateIfValid();
        }

        // The same note_Id is used in both branches, and TableName is compared with a different
        // constant in each, so unless those constants are equal a row yields at most one packet.
        if (Include_DocumentFileNote.IsEnabled()
         && Input.TableName == NoteTableName_Docs
         && Input.Description.IsNotNullOrEmpty()
        ) 
        {
            // Here the same parent_Id is paired with the document file table instead.
            yield return new Frame<NotePacket>()
            {
                Original =
                {
                    Id = note_Id,

                    Description = TextMember.FromText(Input.Description),
                    Parent = UniversalMigrator.Storage.PolymorphicIds.From(
                        parent_Id,
                        MigrationDbContextTables.DocumentFilePacket
                    )
                }
            }.CreateIfValid();
        }
	}
}
