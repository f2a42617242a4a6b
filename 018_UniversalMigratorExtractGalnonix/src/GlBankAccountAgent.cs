/*
 * Maps each bank account record from the cached bank account query to one general ledger bank
 * account packet. This happens only while that include option is enabled; otherwise a record
 * yields nothing. GetItemsAsync supplies the records. ConvertItemAsync copies status, id, kind,
 * name, description and currency into the packet and attaches the serialized record as its source.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Galnonix.Agents;
using UniversalMigrator.Connectivity.Galnonix;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Galnonix.Agents;

internal class GlBankAccountAgent : Agent<BankAccountJson, Include_Any>
{
    public required Include_GlBankAccount Include_GlBankAccount { protected get; init; }
    public required BankAccountApiQuery Cache { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync
        (
        BankAccountJson Input,
        QueryExtractorInputContext InputContext
        )
    {
        string SourceId = GetBankAccountId(Input.Id);
        if (this.Include_GlBankAccount.IsEnabled())
        {
            Frame<GlBankAccountPacket> Master = new();
            Master.Original.Status = GetPacketStatus(Input.Status);
            Master.Original.Id = SourceId;
            // A null kind, name, description or currency code is stored as an empty string.
            Master.Original.Kind = Input.BankAccountKind ?? "";
            Master.Original.Subject = Input.Name ?? "";
            Master.Original.Description = Input.Description ?? "";
            Master.Original.Currency = Input.CurrencyCode ?? "";
            Master.Source.Content = Serialize(Input);
            yield return Master.Create();
        }
    }
    /// <summary>
    /// The query object itself is the record sequence handed to the base agent.
    /// </summary>
    protected override IAsyncEnumerable<BankAccountJson> GetItemsAsync
        (
        CancellationToken Token
        )
        =>
        Cache;
}
