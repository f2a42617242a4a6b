/*
 * Turns each legacy transaction session that is not yet posted into migration packets. Each
 * session becomes either a time activity or an expense activity, chosen by its transaction type,
 * plus links to its task-code and activity-code tags. GetItemsAsync narrows the base query before
 * ConvertItemAsync runs for each item. The same session id serves as the activity id, as the
 * RelatedTo target of each tag link and as part of each link id, so the links point at whichever
 * activity packet the session produced.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ObleLin.Agents;
using UniversalMigrator.Extract.ObleLin.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ObleLin.Agents;

internal class TransactionSessionAgent : Agent<TransactionSession, Include_Any>
{
    //  INCLUDE OPTIONS
    //
    public required Include_TimeActivity Include_ArTransactionSession { protected get; init; }

    public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }

	public required Include_ActivityTagRelatedExpenseActivity Include_ActivityTagRelatedExpenseActivity { protected get; init; }

	public required Include_ActivityTagRelatedTimeActivity Include_ActivityTagRelatedTimeActivity { protected get; init; }

    //  SERVICES
    //
    public required KeyFieldCache Cache { protected get; init; }

    //  CONVERTER
    //
    protected override async IAsyncEnumerable<object> ConvertItemAsync(TransactionSession Input, QueryExtractorInputContext InputContext)
    {
        var TransactionSessionId = GetTransactionSessionId(Input.Id);
        // Any transaction type other than Expense counts as time, so this value decides which of
        // the two activity blocks below can run and which table the tag links reference.
        var ParentPacketType = (Input.TransactionType == TransationType.Expense) ? MigrationDbContextTables.ExpenseActivityPacket : MigrationDbContextTables.TimeActivityPacket;
        // Every packet from this agent starts Unread, whatever the source data says.
        PacketStatus PacketStatus = PacketStatus.Unread;
        var ProjectOrPhaseType = GetParentType(Input.KeyFieldId);

		// The include check is combined with the non-expense test, so at most one of this block
		// and the expense block yields for a given session.
		if (Include_ArTransactionSession.IsEnabled(false) && ParentPacketType != MigrationDbContextTables.ExpenseActivityPacket)
        {
			// Missing hours, rate or amount default to zero rather than null, and the parent is a
			// polymorphic id whose type comes from GetParentType for the session's key field.
			var _TimeActivity = new TimeActivityPacket()
			{
				Status = PacketStatus,
				Id = TransactionSessionId,
				Description = Input.Description,
				Date = Input.Date.WithTimeZone(TargetTimeZone.Value),
                Duration = Input.BillHours ?? TimeSpan.Zero,
                HourlyRate = Input.BillRate ?? 0m,
                IsBillable = Input.IsBillable,
				Total = { Override = Input.BillAmount ?? 0m },
                Parent = PolymorphicIds.From(GetKeyFieldId(Input.KeyFieldId), ProjectOrPhaseType),
                TimeActivityTemplate = { Id = GetTypeOfWorkTemplateId(Input.TemplateId) },
                User = { Id = GetUserId(Input.TimeKeeper) },
            }.WithMeta(Input, UserLoginCache_ByUsername, TargetTimeZone).Create();

            yield return _TimeActivity;
		}

		if (Include_ExpenseActivity.IsEnabled(false) && ParentPacketType == MigrationDbContextTables.ExpenseActivityPacket)
		{
			// Expenses use a flat-rate unit built from BillRate and BillQuantity, each defaulting
			// to 0, with BillAmount put in the total override and Kind left at the enum default.
			var _ExpenseActivity = new ExpenseActivityPacket()
			{
				Status = PacketStatus,
				Id = TransactionSessionId,
				Kind = default(ExpenseActivityPacketKind),
				Description = Input.Description,
				Date = Input.Date.WithTimeZone(TargetTimeZone.Value),
                IsBillable = Input.IsBillable,
				Total = { Override = Input.BillAmount ?? 0m },
                Unit =
                {
                    Kind = BillingUnitKind.FlatRate,
                    Rate = Input.BillRate ?? 0m,
                    Count = Input.BillQuantity ?? 0m,
                },
                Parent =
                {
                    Type = ProjectOrPhaseType,
                    Id = GetKeyFieldId(Input.KeyFieldId),
                },
				ExpenseActivityTemplate = { Id = GetTypeOfWorkTemplateId(Input.TemplateId) },
                User = { Id = GetUserId(Input.TimeKeeper) },
            }.WithMeta(Input, UserLoginCache_ByUsername, TargetTimeZone).Create();

			yield return _ExpenseActivity;
		}

		// Links are emitted when either tag-link include covers the parent table, even if the
		// activity block above did not run.
		if (Include_ActivityTagRelatedExpenseActivity.Includes_Child(ParentPacketType) || Include_ActivityTagRelatedTimeActivity.Includes_Child(ParentPacketType))
        {
            // Each session yields two links, one for the task code and one for the activity code,
            // and the aggregate id keeps them apart as long as the two tag ids differ.
            foreach (var _ActivityTagId in new[] { GetActivityTagTaskCodeId(Input.TaskCodeId), GetActivityTagActivityCodeId(Input.ActivityCodeId) })
            {
                var _ActivityTagRelatedEntity = new ActivityTagRelatedEntityPacket()
                {
                    Id = Frame.AggregateId(_ActivityTagId, TransactionSessionId),
                    ActivityTag = { Id = _ActivityTagId },
                    RelatedTo = PolymorphicIds.From(TransactionSessionId, ParentPacketType),
                }.CreateIfValid();

                yield return _ActivityTagRelatedEntity;
            }
        }
    }

    /// <summary>
    /// Posted sessions are dropped here, so they produce no packets of any kind.
    /// </summary>
    protected override IAsyncEnumerable<TransactionSession> GetItemsAsync(CancellationToken Token)
        => base.GetItemsAsync(Token)
            .Where(x => x.SessionPostingStatus == SessionPostingStatus.NotPosted);
}
