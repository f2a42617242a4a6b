/*
 * Turns each cached Client record into a matter packet and a participant packet naming the
 * client's attorney user as responsible attorney, each gated by its own Include_ flag. Both
 * packets use the ContactId-derived id, so the matter's ClientContact reference and the
 * participant's Matter reference resolve through that shared id.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LanneLix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LanneLix.Agents;

internal class MatterAgent : Agent<Client, Include_Any>
{
  /// <summary>
  /// Both flags must be supplied at construction and are tested independently.
  /// </summary>
  required public Include_Matter Include_Matter { protected get; init; }
  required public Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
  /// <summary>
  /// An unparseable or missing status falls back to Open, while the participant uses CreateIfValid
  /// so a client without an attorney user yields no participant.
  /// </summary>
  protected override async IAsyncEnumerable<object> ConvertItemAsync(Client Input, QueryExtractorInputContext InputContext)
  {
    // Because the matter and the participant reuse the contact id, each client yields at most one
    // of each. When PacketStatuses.Parse gives null, the ?? below substitutes PacketStatus.Active.
    string id = ContactId(Input.Id);

    // Matter

    if (FlagOptions.IsEnabled(this.Include_Matter))
      yield return new Frame<MatterPacket>
      {
        Original =
        {
          Id = id,
          Status = PacketStatuses.Parse(Input.Matter_Status) ?? PacketStatus.Active,
          ReferenceCode = Input.Matter_DisplayNumber,
          Description = Input.Matter_Description,
          Date_Closed = Input.Matter_Closed_At,
          Date_Opened = Input.Matter_Opened_At,
          ClientContact = { Id = id },
          PracticeArea = { Id = Input.Matter_PracticeArea }
        }
      }.Create();

    // Matter participating user

    if (FlagOptions.IsEnabled(this.Include_MatterParticipatingUser))
      yield return new Frame<MatterParticipatingEntityPacket>
      {
        Original =
        {
          Id = id,
          Matter = { Id = id },
          Participant =
          {
            Type = MigrationDbContextTables.UserPacket,
            Id = Input.Matter_User_Atty,
            Role = CustomFieldDefinitionPacketNames.ResponsibleAttorney
          }
        }
      }.CreateIfValid();
  }
  /// <summary>
  /// Like ClientContactAgent, this reads its items from a ClientCache and ignores the token.
  /// </summary>
  protected override IAsyncEnumerable<Client> GetItemsAsync(CancellationToken Token) => this.Cache;
  required public ClientCache Cache { protected get; init; }
}
