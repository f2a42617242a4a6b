/*
 * Turns each contact trust balance report row from the API query into a GL activity packet that
 * carries the row's trust balance, when the trust balance include is enabled. Rows are consumed
 * directly from the query, and each packet keeps the serialized row and its view URL as its
 * source.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.RocketMatter;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.RocketMatter.Agents;

namespace UniversalMigrator.Extract.RocketMatter.Agents;

internal class ContactTrustAccountBalanceAgent : Agent<ContactTrustBalanceReportItem, Include_Any>
{
    public required Include_ContactTrustAccountBalance Include_ContactTrustAccountBalance { protected get; init; }
    public required ContactTrustBalanceReportItemApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactTrustBalanceReportItem Input, AgentContext InputContext)
    {
        // The client contact link id serves both as the activity id and as the parent contact id,
        // so each link id yields one balance activity tied to that contact.
        var id = $"{Input.Client_ContactLinkId}";
        var parentPacketName = MigrationDbContextTables.ContactPacket;

        if (Include_ContactTrustAccountBalance.IsEnabled())
        {
            yield return new Frame<GlActivityPacket>
            {
                Original =
                {
                    Id = id,
                    Amount = Input.TrustAccount_Balance,
                    Parent = PolymorphicIds.From(id, parentPacketName),
                },

                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                },
            }.Create();
        }
    }
    protected override IAsyncEnumerable<ContactTrustBalanceReportItem> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
