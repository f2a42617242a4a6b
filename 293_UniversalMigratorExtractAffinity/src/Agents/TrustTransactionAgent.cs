/*
 * Turns each legacy trust transaction into a general-ledger activity packet, but only while GL
 * activity extraction is enabled. Otherwise the transaction produces no output. The packet points
 * to its matter as parent and to its bank account by id.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.Affinity.Agents;

internal class TrustTransactionAgent : Agent<Legacy.TrustTransaction, Include_Any>
{
    /// <summary>
    /// Checked once per transaction; when it is off, the iterator ends without yielding anything.
    /// </summary>
    public required Include_GlActivity Include_GlActivity { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.TrustTransaction Input, QueryExtractorInputContext InputContext)
    {
        if (Include_GlActivity.IsEnabled())
        {
            string id = Input.Id;

            // The date is shifted into the target time zone, and the matter id is rendered as text
            // and tagged with the matter packet table to form the parent reference.
            yield return new Frame<GlActivityPacket>()
            {
                Original =
                {
                    // Client Related
                    Id = id,
                    ReferenceCode =  Input.ReferenceCode,

                    // Description
                    Subject = Input.Subject,
                    Description = Input.Description,

                    // Most Important
                    Date = Input.Date.WithTimeZone(TargetTimeZone.Value),
                    Amount = Input.Amount,
                    Parent = $"{Input.MatterId}".From(MigrationDbContextTables.MatterPacket),

                    // References
                    GlBankAccount =
                    {
                        // Bank
                        Id = Input.Bank_ID,
                    },
                }
            }.Create();
        }

    }
}
