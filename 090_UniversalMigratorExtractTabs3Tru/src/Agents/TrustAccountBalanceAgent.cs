/*
 * Turns each trust account balance into a GL activity frame and a matter participant frame, each
 * gated by its own include flag. The matter, bank and user are found through reference-code,
 * bank-number and user caches. The first match's id is taken, and the matter id is shared by both
 * frames.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Tabs3TrustAccounting.Caching;
using UniversalMigrator.Extract.Tabs3TrustAccounting.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tabs3TrustAccounting.Agents;

internal class TrustAccountBalanceAgent : Agent<TrustAccountBalance, Include_Any>
{
  #region Required Fields

  public required Include_MatterTrustAccountBalance Include_MatterTrustAccountBalance { protected get; init; }
  public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
  public required MatterCache_ByReferenceCode Matters { protected get; init; }
  public required UserCache_ByRpKey Users { protected get; init; }
  public required BankCache_ByBankNumber Banks { protected get; init; }

  #endregion
  protected override async IAsyncEnumerable<object> ConvertItemAsync(TrustAccountBalance Input, QueryExtractorInputContext InputContext)
  {
    var id = $"{Input.Id}";

    // Resolved before either flag check because both frames use it; with no matching matter the
    // interpolated null becomes an empty string.
    var matterId = $"{Matters.ByIds[Input.Matter_ReferenceCode].FirstOrDefault()?.Id}";

    if (FlagOptions.IsEnabled(Include_MatterTrustAccountBalance))
    {
      // When no bank matches Bank_Number, 0L is passed on to GetBankAccountId.
      var bankAccountId = GetBankAccountId(Banks.ByIds[Input.Bank_Number].FirstOrDefault()?.Id ?? 0L);

      yield return new Frame<GlActivityPacket>
      {
        Original =
        {
          Id = id,
          Description = Input.Description,
          Amount = Input.Current_Balance,
          Parent = PolymorphicIds.From(matterId, MigrationDbContextTables.MatterPacket),
          GlBankAccount =
          {
            Id = bankAccountId
          },
          Created =
          {
            At = Input.Date_Opened.WithTimeZone(TargetTimeZone.Value)
          }
        }
      }.CreateIfValid();
    }

    if (FlagOptions.IsEnabled(Include_MatterParticipatingUser))
    {
      // Looked up by User_ReferenceCode; no match leaves userId empty.
      var userId = $"{Users.ByIds[Input.User_ReferenceCode].FirstOrDefault()?.Id}";

      var x = id;
      var y = userId;
      var z = matterId;

      // The id combines balance, user and matter ids, so one user on one matter still gets a
      // separate participant frame for each balance record.
      yield return new Frame<MatterParticipatingEntityPacket>
      {
        Original =
        {
          Id = Frame.AggregateId(x, y, z),
          Matter =
          {
            Id = matterId
          },
          Participant =
          {
            Type = MigrationDbContextTables.UserPacket,
            Id = userId
          }
        }
      }.CreateIfValid();
    }
  }
}
