/*
 * Turns rows of one legacy custom table into matter packets. GetItemsAsync lists the rows of the
 * table that Include_Matter_CustomTableId names, and ConvertItemAsync sends each row to a typed
 * overload by its runtime type. Each overload builds the matter id and client contact id, and it
 * yields one MatterPacket frame only when Include_Matter is enabled. Otherwise it yields nothing.
 */
namespace UniversalMigrator.Extract.IManage.Agents;

internal class MatterAgent : Agent<Legacy.CustomTableBase, Include_Any>
{
    public required Include_Matter Include_Matter { protected get; init; }
    
    public required Include_Contact_CustomTableId Include_Contact_CustomTableId { protected get; init; }
    
    public required Include_Matter_CustomTableId Include_Matter_CustomTableId { protected get; init; }

    /// <summary>
    /// Only CustomTable1 and CustomTable2 rows produce output. Any other CustomTableBase subtype
    /// falls to the empty sequence, so the row is skipped without an error.
    /// </summary>
    protected override IAsyncEnumerable<object> ConvertItemAsync(Legacy.CustomTableBase Input, QueryExtractorInputContext InputContext) =>
        Input switch
        {
            Legacy.CustomTable1 VALUE => ConvertItemAsync(VALUE, InputContext),
            Legacy.CustomTable2 VALUE => ConvertItemAsync(VALUE, InputContext),
            _ => AsyncEnumerable.Empty<object>(),
        };
    
    protected async IAsyncEnumerable<object> ConvertItemAsync(Legacy.CustomTable1 Input, QueryExtractorInputContext InputContext)
    {
        var id = GetMatterId(Include_Matter_CustomTableId, Input.Id);
    
        if (Include_Matter.IsEnabled())
        {
            // For CustomTable1 rows the client contact gets the same id as the matter itself, so
            // the matter points at a contact sharing its id.
            yield return new Frame<MatterPacket>
            {
                Original =
                {
                    Status = Input.IsEnabled ? PacketStatus.Active : PacketStatus.Inactive,
                    Id = id,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject,
                    
                    ClientContact =
                    {
                        Id = id,
                    },
                }
            }.Create();
        }
    }

    protected async IAsyncEnumerable<object> ConvertItemAsync(Legacy.CustomTable2 Input, QueryExtractorInputContext InputContext)
    {
        // The matter id here combines the parent row's id, keyed by the contact table id, with the
        // row's own id, keyed by the matter table id.
        var id = GetMatterId(Include_Contact_CustomTableId, Input.Parent1Id, Include_Matter_CustomTableId, Input.Id);

        if (Include_Matter.IsEnabled())
        {
            yield return new Frame<MatterPacket>
            {
                Original =
                {
                    Status = Input.IsEnabled ? PacketStatus.Active : PacketStatus.Inactive,
                    Id = id,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject,

                    ClientContact =
                    {
                        Id = GetClientId(Include_Contact_CustomTableId, Input.Parent1Id),
                    },
                }
            }.Create();    
        }
    }

    /// <summary>
    /// Both row subtypes arrive through this single listing of the matter custom table.
    /// </summary>
    protected override IAsyncEnumerable<Legacy.CustomTableBase> GetItemsAsync(CancellationToken Token) =>
        LegacyDb.ListCustomTableAsync(Include_Matter_CustomTableId.Value, Token);
}
