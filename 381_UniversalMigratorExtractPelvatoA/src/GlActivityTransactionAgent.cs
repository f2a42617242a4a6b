/*
 * Turns each transaction from Cache into one GlActivity packet frame, but only while the
 * Include_GlActivity flag is enabled. GetSubject rewrites the description: GuidParser finds
 * "Key:GUID" tokens, and GuidReplacer swaps each one for a readable name taken from the contact,
 * matter, invoice or bank-account cache. The transaction's bank account sets the status. A trust
 * account gives Active with an empty comment. Any other account, or one that cannot be found,
 * gives Excluded with the warning text as the frame comment.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Text.RegularExpressions;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Pelvato.Caching;
using UniversalMigrator.Connectivity.Pelvato;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Pelvato.Agents;


internal partial class GlActivityTransactionAgent : Agent<TransactionJson, Include_Any>
{
    public required Include_GlActivity Include_GlActivity { protected get; init; }

    /// <summary>
    /// GetItemsAsync returns this query as the stream of transactions to convert.
    /// </summary>
    public required TransactionApiQuery Cache { protected get; init; }

    /// <summary>
    /// This cache and the next three are used by GuidReplacer to resolve ids. BankAccounts is also
    /// used by ConvertItemAsync to choose the packet status.
    /// </summary>
    public required ContactSummaryApiCache Contacts { protected get; init; }

    public required MatterApiCache Matters { protected get; init; }

    public required BankAccountApiCache BankAccounts { protected get; init; }

    public required InvoiceApiCache Invoices { protected get; init; }


    /// <summary>
    /// A null input gives an empty string. Text with no tokens comes back unchanged, while "Paid
    /// Contacts:&lt;guid&gt;" becomes "Paid " followed by that contact's display name.
    /// </summary>
    protected string GetSubject(string Input)
    {
        var Result = Input ?? "";
        Result = GuidParser.Replace(Result, GuidReplacer);
        return Result;
    }

    /// <summary>
    /// Key is one word. Value is 32 hex digits in 8-4-4-4-12 groups with optional hyphens, plus an
    /// optional "/word" suffix. Any suffix stays part of Value, so it is also part of the cache
    /// lookup key.
    /// </summary>
    [GeneratedRegex(@"(?<Key>(\w+))\:(?<Value>([0-9A-F]{8}[-]?(?:[0-9A-F]{4}[-]?){3}[0-9A-F]{12}(\/\w+)?))",
        RegexOptions.Compiled | RegexOptions.ExplicitCapture | RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace)]
    protected static partial Regex GuidParser { get; }

    /// <summary>
    /// When Key names none of the four caches, or the id is not in that cache, the whole matched
    /// text is returned unchanged, so unknown tokens survive in the subject.
    /// </summary>
    protected string GuidReplacer(Match Input)
    {
        var Result = Input.Value;
        var Key = Input.Groups["Key"].Value;
        var Value = Input.Groups["Value"].Value;

        if (Key.AsText().Equals("Contacts"))
        {
            if (Contacts.ById.TryGetValue(Value, out var Contact))
            {
                // The name is listed ahead of the id, and blank entries are filtered out before
                // Coalesce. An entry with a blank name therefore falls back to its id.
                Result = new[]
                {
                    Contact.DisplayName ?? "",
                    Contact.Id ?? "",
                }.WhereIsNotBlank().Coalesce();
            }
        }

        else if (Key.AsText().Equals("Matters"))
        {
            if (Matters.ById.TryGetValue(Value, out var Matter))
            {
                Result = new[]
                {
                    Matter.Description ?? "",
                    Matter.Id ?? "",
                }.WhereIsNotBlank().Coalesce();
            }
        }

        else if (Key.AsText().Equals("Invoices"))
        {
            if (Invoices.ById.TryGetValue(Value, out var Invoice))
            {
                // Interpolation turns a missing CurrentVersion or number into an empty string,
                // which the blank filter then drops in favour of the id.
                Result = new[]
                {
                    $"{Invoice.CurrentVersion?.InvoiceNumber}",
                    Invoice.Id ?? "",
                }.WhereIsNotBlank().Coalesce();
            }
        }

        else if (Key.AsText().Equals("BankAccounts"))
        {
            if (BankAccounts.ById.TryGetValue(Value, out var BankAccount))
            {
                Result = new[]
                {
                    BankAccount.DisplayName ?? "",
                    BankAccount.Id ?? "",
                }.WhereIsNotBlank().Coalesce();
            }
        }

        Result.IsBlank();
        return Result;
    }


    /// <summary>
    /// Yields at most one frame per transaction, and nothing when the flag is off.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(TransactionJson Input, QueryExtractorInputContext InputContext)
    {
        var id = Input.Id ?? "";

        // Attached as the frame comment of every transaction whose bank account is not a trust
        // account.
        const string GlActivityPacketWarning = @"For logic reasons, all the imported transactions of Account Type 'Trust' will also be imported under the current Firm Bank Account (with Id '933f9042-053c-471c-beaf-450fe64258a2'), which is another type (Account Type 'Operating' named 'Premier Ignon Bank'). This was done intentionally, to make things easier in European Pelvato. If Alex decides that he does not want an item that was imported under a trust account, then they must *ALSO* remove the transaction from the Firm Bank Account.
We recommend running the migration twice now (as you already have). Once in Trust mode, once in Firm Bank mode. This will give him separate lists:
- Complete and correct trust account transactions
- Complete and correct bank account transactions.
He can share those lists with you, and you can go through each transaction one by one. The lists are: Transactions_GlTransaction and AccountTransactions_GlActivity.
This approach will make it 100% clear what is and isn't to be imported.
However, YOU are still responsible. YOU are still responsible to set it correct, not him.";

        if (FlagOptions.IsEnabled(Include_GlActivity))
        {
            var Subject = GetSubject(Input.Description);
            var Description = Input.Note ?? "";

            // Starts as Excluded with the warning. Only a resolved account whose type parses as
            // Trust switches this to Active with no comment.
            var k = PacketStatus.Excluded;
            var describe = GlActivityPacketWarning;

            // Returns null when the id is unknown, which keeps the Excluded default.
            var BankAccount = BankAccounts.ById.TryGetValue(Input.BankAccountId);
            if (BankAccount != null
                && BankAccountJsonAccountTypes.Parse(BankAccount.AccountType) == BankAccountJsonAccountType.Trust)
            {
                k = PacketStatus.Active;
                describe = "";
            }

            // The bank account id is recorded even for excluded packets. Parent links the packet
            // to the matter packet with the same id.
            var Frame = new Frame<GlActivityPacket>
            {
                Comment = FrameComments.Warning(describe),
                Original = new()
                {
                    Status = k,
                    Id = id,
                    Kind = Input.Source ?? "",
                    ReferenceCode = Input.Reference ?? "",
                    Subject = Subject,
                    Description = Description,
                    Date = SbDate(Input.EffectiveDate),
                    Amount = SbMoney(Input.Amount),
                    Parent = (Input.MatterId ?? "").From(MigrationDbContextTables.MatterPacket),
                    GlBankAccount =
                    {
                        Id = Input.BankAccountId ?? "",
                    },
                    Created =
                    {
                        At = Input.Timestamp,
                        By = (Input.UserId ?? "").FromUser(),
                    },
                    Updated =
                    {
                        At = Input.LastUpdated,
                    },
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            };

            yield return Frame.Create();
        }
    }

    /// <summary>
    /// The cancellation token is not passed on to the query.
    /// </summary>
    protected override IAsyncEnumerable<TransactionJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
