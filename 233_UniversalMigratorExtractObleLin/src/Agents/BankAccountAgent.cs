/*
 * Turns each legacy bank account into one general-ledger bank account packet when that output is
 * enabled, and yields nothing otherwise. The parent reference is built from the main account's
 * chart-of-account id, and the legacy record is serialized into the frame's source content.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ObleLin.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ObleLin.Agents;

internal class BankAccountAgent : Agent<BankAccount, Include_Any>
{
    public required Include_GlBankAccount Include_GlBankAccount { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(BankAccount Input, QueryExtractorInputContext InputContext)
    {
        var Id = GetBankAccountId(Input.Id);

        if (Include_GlBankAccount.IsEnabled())
        {
            // Only Regular keeps its own name; every other account type is recorded as Trust.
            var Kind = Input.BankAccountType is BankAccountType.Regular ? $"{BankAccountType.Regular}" : $"{BankAccountType.Trust}";

            // The parent reference takes its table name from whether a main account is set:
            // GlCategoryPacket when it is, the CategoryPacket kind when it is not.
            var ParentTableName = Input.MainAccountId.HasValue
                ? MigrationDbContextTables.GlCategoryPacket
                : PolymorphicIdKind.CategoryPacket;

            Frame<GlBankAccountPacket> Frame = new()
            {
                Original =
                {
                    Id = Id,
                    Kind = Kind,
                    ReferenceCode = Input.CheckBookCode,
                    Description = Input.AccountName,
                    Parent = PolymorphicIds
                        .From(GetChartOfAccountId(Input.MainAccountId), ParentTableName)
                },
                Source =
                {
                    Content = SerializeToString(Input)
                }
            };

            yield return Frame.WithMeta(Input, UserLoginCache_ByUsername, TargetTimeZone)
                .Create();
        }
    }
}
