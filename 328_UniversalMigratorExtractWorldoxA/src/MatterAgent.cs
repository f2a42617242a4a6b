/*
 * Turns cached matter rows into matter packets, yielded one by one. Rows are grouped by their
 * contact and matter id pair, and each row is numbered within its group. A row at index zero keeps
 * the plain matter id as its packet key. Any other row gets an indexed key and an error packet
 * that links it back to the plain key. ConvertItemAsync passes each item through unchanged.
 */
using UniversalMigrator.Extract.Csv.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Worldox.Agents;

internal class MatterAgent : Agent<object, MatterAgentOptions>
{
    public required MatterCsvCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
    {
        yield return Input;
    }

    protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
    {
        // Both ids form the key, so one matter id under two contacts is not a duplicate; only a
        // repeated pair is.
        var lookup = Cache.Values.GroupBy(x => new { x.Contact_Id, x.Matter_Id });

        foreach (var col_group in lookup)
        {
            var columns = col_group.WithIndexes();

            foreach ((var Index, var Return) in columns)
            {
                var matterId = GetMatterId(Return.Contact_Id, Return.Matter_Id);
                var packetKey = matterId;
                var errorKey = MatterMessages.Unique;

                // Rows past index zero get the index appended through the separator, so their keys
                // differ from the first row's. For example, a row at index 2 gets its matter id
                // joined with "2". The error packet is yielded before that row's matter packet.
                if (Index > 0)
                {
                    packetKey = Frame.AggregateId(packetKey, MatterMessages.DuplicateSeparator, $"{Index}");
                    errorKey = MatterMessages.Duplicate;

                    var errorValue = new Frame<ErrorPacket>
                    {
                        Original =
                        {
                            Id = Frame.RandomId(),
                            Subject = MatterMessages.DuplicateSubject,
                            Description = errorKey,
                            Parent = PolymorphicIds.From(matterId, MigrationDbContextTables.MatterPacket),
                            Child = PolymorphicIds.From(packetKey, MigrationDbContextTables.MatterPacket),
                        }
                    };

                    yield return errorValue.Create();
                }

                // errorKey is Unique for a row at index zero and Duplicate otherwise, so every
                // matter packet carries a warning comment.
                var frame = new Frame<MatterPacket>
                {
                    Comment = FrameComments.Warning(errorKey),
                    Original =
                    {
                        Status = Return.Matter_Status,
                        Id = packetKey,
                        ReferenceCode = Return.Matter_Id,
                        Description = Return.Matter_Description,
                        ClientContact = { Id = Return.Contact_Id }
                    }
                };

                yield return frame.Create();
            }
        }
    }
}
