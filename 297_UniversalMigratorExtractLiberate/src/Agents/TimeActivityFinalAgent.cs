/*
 * Converts one legacy time-activity record into at most one unbilled TimeActivityPacket frame,
 * attached to the matter it belongs to. The matter is found through the Matters cache, and the fee
 * earner is mapped to a user id.
 */
using UniversalMigrator.Extract.Liberate.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using MigrationDbContextTables = UniversalMigrator.Storage.MigrationDbContextTables;

namespace UniversalMigrator.Extract.Liberate.Agents;

internal class TimeActivityFinalAgent : Agent<TimeActivityFinal, Include_Any>
{
    public required Include_TimeActivity_Unbilled Include_TimeActivity_Unbilled { protected get; init; }
    public required MatterCache_ByClientAccountingId Matters { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TimeActivityFinal Input, QueryExtractorInputContext InputContext)
    {
        var NewPacketId = GetTimeActivityFinalId(Input.Id);
        // Every packet this agent emits gets Unbilled status; no status field of the input is
        // read.
        var PacketStatus = UniversalMigrator.Storage.PacketStatus.Unbilled;
        // When the Include_TimeActivity_Unbilled flag is off, the iterator ends without yielding,
        // so the record produces no output.
        if (FlagOptions.IsEnabled(Include_TimeActivity_Unbilled))
        {
            // The matter is looked up by the pair (ClientCode, ClientMatterAccountingId). On a
            // miss, ?. passes a null reference code into GetMatterId. Only this one MatterPacket
            // candidate is offered to FirstValidOrBlank.
            var (Parent_Id, Parent_Class) = PolymorphicIds.FirstValidOrBlank(
                [(GetMatterId(Matters.ById.TryGetValue((Input.ClientCode, Input.ClientMatterAccountingId))?.ReferenceCode), MigrationDbContextTables.MatterPacket)]);

            var rsp = new Frame<TimeActivityPacket>()
            {
                Original =
                {
                    Status = PacketStatus,

                    Id = NewPacketId,

                    Description = Input.Description,
                    Date = Input.Date!,

                    Duration = Input.Duration,
                    HourlyRate = Input.Rate,
                    Total = {Override = Input.Total},

                    Parent = PolymorphicIds.From(Parent_Id, Parent_Class),
                    User = {Id = GetFeeEarnerId(Input.FeeEarnerId)}
                }
            }.Create();
            yield return rsp;
        }
    }
}
