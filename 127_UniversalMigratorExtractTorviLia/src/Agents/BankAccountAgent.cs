/*
 * Maps each bank account row to a general ledger bank account packet when that include is enabled.
 * Inactive accounts are emitted with the Inactive status instead of being skipped. The creating
 * user is resolved by username, and the whole source row is serialized into the packet's source
 * content.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TorviLia.Agents;

internal class BankAccountAgent
  : Agent<BankAccount, Include_Any>
{
  public required Include_GlBankAccount Include_GlBankAccount { protected get; init; }

  protected override async IAsyncEnumerable<object> ConvertItemAsync(
    BankAccount Input,
    QueryExtractorInputContext InputContext)
  {
    var id = Input.Id
      .ToString();

    var createdByUserId = GetUserIdByUsername(Input.Created_ByUserName);

    var accountNumber = Frame.PrefixId(Input.AccountNumber_1, Input.AccountNumber_2);

    var packetStatus = Input.IsActive
      ? PacketStatus.Unknown
      : PacketStatus.Inactive;

    if (Include_GlBankAccount.IsEnabled())
    {
      var bankAccount = new Storage.Frame<GlBankAccountPacket>
      {
        Original =
        {
          Status = packetStatus,
          Id = id,
          ReferenceCode = Input.ReferenceCode,
          Description = Input.Description,
          Created =
          {
            At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
            By = PolymorphicIds
              .FromUser(createdByUserId)
          }
        },
        Source =
        {
          Content = SerializeToString(Input)
        }
      }.Create();

      yield return bankAccount;
    }
  }
}
