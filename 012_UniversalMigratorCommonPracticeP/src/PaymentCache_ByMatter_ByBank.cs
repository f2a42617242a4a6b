/*
 * Indexes the payments held in PaymentCache by the pair of matter id and bank account.
 */
using UniversalMigrator.Connectivity.PracticePanther;
using System.Linq;

namespace UniversalMigrator.Common.PracticePanther.Agents
{
    public class PaymentCache_ByMatter_ByBank : AsyncLookup<(string MatterId, BankAccountJson BankAccount), PaymentJson>
    {
        public required PaymentCache Cache { protected get; init; }

        protected override (string MatterId, BankAccountJson BankAccount) GetId(PaymentJson Input)
        {
            // A payment with no Matter_Ref gets a null matter id in its key. The Bank_Account
            // object is used in the key as it is.
            return (Input.Matter_Ref?.Id, Input.Bank_Account);
        }

        protected override IAsyncEnumerable<PaymentJson> GetValuesAsync()
        {
            // Payments are supplied in ascending Created_At order, earliest first.
            return Cache.SafeValues
                .OrderBy(x => x.Created_At)
                .ToAsyncEnumerable();
        }
    }
}
