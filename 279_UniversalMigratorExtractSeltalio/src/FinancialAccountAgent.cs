/*
 * Turns each picklist entry from the transaction account picklist cache into a GL bank account
 * packet, but only while that include switch is enabled. The picklist value serves as both the
 * packet id and its reference code, and the label becomes the subject.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Common.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Seltalio.Agents;

internal class FinancialAccountAgent : Agent<PicklistItemJson, Include_Any>
{
    public required Include_GlBankAccount
        Include_GlBankAccount { protected get; init; }

    public required TransactionAccountPicklistCache
        Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        PicklistItemJson Input,
        QueryExtractorInputContext InputContext,
        ApiClient ApiClient)
    {
        #pragma warning disable IDE0055

        // A missing Value throws here, so the `?? null!` on ReferenceCode below never takes
        // effect.
        var mId = Input.Value ??
                  throw new UnreachableException();


        if (Include_GlBankAccount.IsEnabled())
        {
            var
            mStatus = GetPacketStatus(Input);

            // Unlike the expense packets, no WithMeta step is applied before Create.
            var
            mAccount = new Frame<GlBankAccountPacket>
            {
                Original =
                {
                    Status                                   = mStatus,

                    Id                                       = mId,
                    ReferenceCode                            = Input.Value ?? null!,

                    Subject                                  = Input.Label ?? null!,
                },

                Source =
                {
                    Content                                  = Serialize(Input),

                    View_Url                                 = GetViewUrl(Input),
                },
            }
            .Create();


            yield return
            mAccount;
        }
    }

    protected override IAsyncEnumerable<PicklistItemJson> GetItemsAsync(CancellationToken Token)
    {
        return

        #pragma warning disable CS0618

        Cache.Values.ToAsyncEnumerable();
    }
}
