/*
 * Turns each expense record from the cached query into migration packets. GetItemsAsync hands the
 * cache to the base agent as the item stream, and ConvertItemAsync maps each record to an expense
 * activity packet plus one tag link per distinct resolved tag. Both outputs depend on the invoice
 * inclusion check, so a record whose invoice is excluded yields nothing.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Pelvato.Caching;
using UniversalMigrator.Connectivity.Pelvato;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.Pelvato.Agents;
internal class ExpenseActivityAgent : Agent<ExpenseActivityJson, Include_Any> {
    public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }
    public required Include_ActivityTagRelatedExpenseActivity Include_ActivityTagRelatedExpenseActivity { protected get; init; }
    public required ExpenseActivityApiQuery Cache { protected get; init; }
    public required ActivityCodeResolver ActivityCodes { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync(ExpenseActivityJson Input, QueryExtractorInputContext InputContext) {
        // Missing ids become empty strings, not null, so the packet and tag link ids can still be
        // built.
        var PacketId = Input.ExpenseId ?? string.Empty;
        var PacketTable = MigrationDbContextTables.ExpenseActivityPacket;
        PacketStatus PacketStatus = Input.IsDeleted ? PacketStatus.Archived : PacketStatus.Visible;
        var ParentMatterId = Input.MatterId ?? string.Empty;
        var ArInvoiceId = Input.InvoiceId ?? string.Empty;
        var UserId = Input.ExpenseEarnerStaffId ?? string.Empty;
        var IsBillable = Input.IsBillable;
        var InvoiceIncluded = Include_ExpenseActivity.Includes_Invoice(Input.InvoiceId);
        // Tag links appear only when the expense packet itself is emitted and the tag flag is on.
        var TagEnabled = InvoiceIncluded && FlagOptions.IsEnabled(Include_ActivityTagRelatedExpenseActivity);
        // Unresolved or blank ids drop out and duplicates collapse, so a task code and activity
        // code resolving to the same tag give one link.
        var TagIds = new[] { ActivityCodes.GetByIdOrCode(Input.UtbmsTaskCode), ActivityCodes.GetByIdOrCode(Input.UtbmsActivityCode), ActivityCodes.GetByIdOrCode(Input.ExpenseActivityId) }.Select(x => x?.Id).WhereIsNotBlank().Distinct().ToArray();
        if (InvoiceIncluded == true) {
            yield return new Frame<ExpenseActivityPacket> { Original = { Status = PacketStatus, Id = PacketId, Description = new[] { Input.Description, Input.Notes }.WhereIsNotBlank().JoinLine(), Date = SbDate(Input.ExpenseDate), IsBillable = IsBillable, Total = { Override = SbMoney(Input.Amount) }, Unit = { Rate = SbMoney(Input.Price), Count = SbMoney(Input.Quantity) }, Parent = PolymorphicIds.From(ParentMatterId, MigrationDbContextTables.MatterPacket), ArInvoice = { Id = ArInvoiceId }, User = { Id = UserId } }, Source = { Content = Serialize(Input), View_Url = GetViewUrl(Input) } }.Create();
        }
        if (TagEnabled == true) {
            foreach (var TagId in TagIds) {
                // Combining packet and tag id keeps each link id unique per pair.
                yield return new Frame<ActivityTagRelatedEntityPacket> { Original = { Id = Frame.AggregateId(PacketId, TagId), ActivityTag = { Id = TagId }, RelatedTo = PolymorphicIds.From(PacketId, PacketTable) } }.Create();
            }
            ;
        }
    }
    protected override IAsyncEnumerable<ExpenseActivityJson> GetItemsAsync(CancellationToken Token) => Cache;
}
