namespace UniversalMigrator.Extract.Omega.Agents;

using Storage;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Omega.Legacy;

/// <summary>
/// Turns one legacy bank account into at most one GL bank account packet, emitted only when that
/// output is switched on.
/// </summary>
internal class BankAccountAgent
    : Agent<BankAccount, Include_Any>
{
    public required Include_GlBankAccount Include_GlBankAccount
        { protected get; init; }

    protected override async IAsyncEnumerable<object?>
        ConvertItemAsync(
            BankAccount Input,
            QueryExtractorInputContext InputContext
        )
    {
        // The id comes from the shared bank account helper, so the references that other agents
        // build with it find this packet.
        var id = GetBankAccountId(Input.Id);

        if (Include_GlBankAccount.IsEnabled())
        {
            var p1 = new Storage.Frame<GlBankAccountPacket>
            {
                Original =
                {
                    Id = id,
                    ReferenceCode = Input.ReferenceCode,
                },
            };

            var f1 = p1.Create();

            yield return f1;
        }

        yield break;
    }
}
