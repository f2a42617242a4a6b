/*
 * Turns each bank account from the cache into one general-ledger bank account packet, but only
 * while the GlBankAccount include switch is enabled. When the switch is off, an account yields
 * nothing. GetItemsAsync supplies the cache as the source of accounts.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.PracticePanther.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticePanther.Agents
{
    internal class FinancialAccountAgent : Agent<BankAccountJson, Include_Any>
    {
        public required Include_GlBankAccount Include_GlBankAccount { protected get; init; }
        public required BankAccountCache Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(BankAccountJson Input, QueryExtractorInputContext InputContext)
        {
            // The account Id is rendered as a string through interpolation, so an Id of 42 becomes
            // "42".
            var id = ($"{Input.Id}");

            if (Include_GlBankAccount.IsEnabled())
            {
                // Any account type other than operating or trust, including values added later,
                // is classed as "Other".
                var glBankAccountKind = (Input.Type) switch
                {
                    BankAccountType.Operating => "Operating",
                    BankAccountType.Trust => "Trust",
                    _ => "Other"
                };

                // Id, Kind and Subject are set on the frame's Original before Create builds the
                // single packet that is yielded.
                var glBankAccountPacket = new Frame<GlBankAccountPacket>()
                {
                    Original =
                    {
                        Id = id,
                        Kind = glBankAccountKind,
                        Subject = Input.Name.Coalesce(),
                    }
                }.Create();
                yield return glBankAccountPacket;
            }
        }

        protected override IAsyncEnumerable<BankAccountJson> GetItemsAsync(CancellationToken Token)
        {
            // The cache is itself an async sequence of accounts and is returned directly.
            return Cache;
        }
    }
}
