/*
 * Pulls FirmCentral client account types from the default API client and maps each into a GL bank
 * account packet frame. GetItemsAsync streams the raw records, and ConvertItemAsync turns one
 * record into at most one frame. It yields nothing when the GlBankAccount include is switched off.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Connectivity.FirmCentral.ClientAccountTypes;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

/// <summary>
/// Emits a <see cref="Frame{T}"/> per FirmCentral <c>ClientAccountType</c> when
/// the execution plan opts into <see cref="Include_GlBankAccount"/>.
/// </summary>
/// <remarks>
/// The frame's <see cref="GlBankAccountPacket.Parent"/> is pointed at the
/// bank account via <see cref="PolymorphicIds.From"/> when the upstream record
/// carries one; otherwise generated identifiers are used.
/// </remarks>
class TrustAccountAgent : Agent<ClientAccountTypeJson, Include_Any>
{
    public required Include_GlBankAccount Include_GlBankAccount { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        ClientAccountTypeJson Input,
        QueryExtractorInputContext InputContext)
    {
        // The id falls back to a fresh GUID so the packet always has one, but a record without an
        // upstream Id then gets a different id on every run.
        string packetId     = Input.Id ?? Guid.NewGuid().ToString();

        // When the include is disabled, this record produces no output at all.
        if (Include_GlBankAccount.IsEnabled())
        {
            // Upper-casing makes the match case-insensitive, so "trust" and "Trust" both map to
            // GlBankAccount. A null code, or any other code such as "OFFICE", falls to the default
            // arm, where the coalesced code itself becomes the Kind.
            string referenceKind = Input.SystemCode?.ToUpperInvariant() switch
            {
                "TRUST"   => MatterFileCategories.GlBankAccount,
                "ORG"     => MatterFileCategories.GlBankAccount,
                "ENTITY"  => MatterFileCategories.GlBankAccount,
                "PERSON"  => MatterFileCategories.GlBankAccount,
                _         => Input.SystemCode.Coalesce(),
            };

            (string ParentId, string DocumentType) polymorphicTuple =
                Input.BankAccountId != null
                    ? (Input.BankAccountId, MigrationDbContextTables.GlBankAccountPacket)
                    : (Guid.NewGuid().ToString(), Guid.NewGuid().ToString());

            // An inactive record maps to Archived. The whole input is serialized into
            // Source.Content, keeping the upstream record next to the mapped fields.
            Frame<GlBankAccountPacket> originalFrame =
                new()
                {
                    Original =
                    {
                        Status = Input.IsActive
                            ? PacketStatus.Current
                            : PacketStatus.Archived,
                        Id                      = packetId,
                        Kind                    = referenceKind,
                        ReferenceCode           = Input.SystemCode.Coalesce(),
                        Subject                 = Input.Description.Coalesce(),
                        Parent                  = PolymorphicIds.From(
                            polymorphicTuple.ParentId,
                            polymorphicTuple.DocumentType),
                    },
                    Source =
                    {
                        Content = Serialize(Input),
                    },
                };

            // The created frame is the only item yielded for this input.
            yield return originalFrame.Create();
        }
    }

    protected override async IAsyncEnumerable<ClientAccountTypeJson> GetItemsAsync(
        CancellationToken Token)
    {
        // With no default client configured, the agent yields no items instead of failing.
        ApiClient? client = ApiClients.DefaultClient;
        if (client == null)
            yield break;

        // The token is passed to the listing call, so cancellation reaches the API paging while
        // records stream one at a time.
        await foreach (ClientAccountTypeJson ClientAccountType in client.ClientAccountTypes.ListAsync(Token).DefaultAwait())
        {
            yield return ClientAccountType;
        }
    }
}
