/*
 * Turns each legacy transaction row into up to two output frames: a GL transaction header and a GL
 * activity line, each switched on by its own include setting. The shared entity and
 * chart-of-account caches decide the activity's parent kind and the sign applied to its amount.
 * Both frames get the same display reference code, date conversion and serialized copy of the
 * input row.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.QuickbooksDb.Legacy;
using static UniversalMigrator.Extract.QuickbooksDb.Legacy.AccountTypes;

namespace UniversalMigrator.Extract.QuickbooksDb.Agents;

internal class TransactionAgent : Agent<Legacy.Transaction, Include_Any>
{
    //required
    public required Include_GlTransaction Include_GlTransaction { protected get; init; }
    public required Include_GlActivity Include_GlActivity { protected get; init; }
    public required EntityCache EntityCache { protected get; init; }
    public required ChartOfAccountCache ChartOfAccountCache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Transaction Input, QueryExtractorInputContext InputContext)
    {
        var transactionId = GetTransactionId(Input.Id);
        // A missing cache entry counts the same as a non-matter entity, so the activity's parent
        // falls back to a contact.
        var isMatter = EntityCache.ById.TryGetValue(Input.Entity_Id)?.IsMatter() == true;
        // An account missing from the cache falls back to Unknown_Positive, so its amount is still
        // scaled by a defined multiplier.
        var multiplier = AccountTypes.GetMultiplier(ChartOfAccountCache.ById.TryGetValue(Input.Account_Id)?.AccountType ?? AccountType.Unknown_Positive);
        var referenceCode = MatterPacket.Create_DisplayNumber(Input.TransactionType, Input.ReferenceCode);
        //Transaction
        if (Include_GlTransaction.IsEnabled() && Input.TransactionLine_Id.IsBlank())
        {
            // The header frame is produced only for rows whose TransactionLine_Id is blank, while
            // the activity below is produced for every row.
            yield return new Frame<GlTransactionPacket>
            {
                Original =
                {
                    Id = Input.Transaction_Id ?? Guid.NewGuid().ToString(),
                    ReferenceCode = referenceCode,
                    Description = Input.Notes,
                    Date = Input.TransactionDate.WithTimeZone(TargetTimeZone.Value),
                },
                Source = { Content = SerializeToString(Input) }
            }.WithMeta(Input, TargetTimeZone).Create();
        }
        if (Include_GlActivity.IsEnabled())
        {
            // The parent type set here must match the kind of id that GetEntityId returns, or the
            // polymorphic parent link will point at the wrong table.
            var parentType = isMatter ? MigrationDbContextTables.MatterPacket : MigrationDbContextTables.ContactPacket;
            var parentId = GetEntityId(Input.Entity_Id);
            // A null Amount becomes 0 before the multiplier is applied, so the activity always has
            // a numeric amount.
            var amount = Input.Amount.GetValueOrDefault() * multiplier;
            yield return new Frame<GlActivityPacket>
            {
                Original =
                {
                    Id = transactionId,
                    ReferenceCode = referenceCode,
                    Description = Input.Notes,
                    Date = Input.TransactionDate.WithTimeZone(TargetTimeZone.Value),
                    Amount = amount,
                    Parent = PolymorphicIds.From(parentId, parentType),
                    GlCategory = { Id = GetChartOfAccountId(Input.Account_Id) },
                    GlTransaction = { Id = Input.Transaction_Id ?? Guid.NewGuid().ToString() },
                },
                Source = { Content = SerializeToString(Input) }
            }.WithMeta(Input, TargetTimeZone).Create();
        }
    }
}
