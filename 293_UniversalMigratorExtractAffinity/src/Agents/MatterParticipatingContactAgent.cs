/*
 * Turns a MatterParticipatingContact record into at most one packet that links a matter to a
 * contact and that contact's role. No packet is produced when Include_MatterParticipatingContact
 * is disabled.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Affinity.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Affinity.Agents;

internal class MatterParticipatingContactAgent : Agent<MatterParticipatingContact, Include_Any>
{
  public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }

  protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterParticipatingContact Input, QueryExtractorInputContext InputContext)
  {
    // The matter id is looked up by reference code, and a null code is looked up as an empty
    // string. The participant is typed as a contact and uses Contact_Id directly.
    if (Include_MatterParticipatingContact.IsEnabled())
      yield return new MatterParticipatingEntityPacket
      {
        Id = $"{Input.Id}",
        Matter = { Id = GetMatterId_ByReferenceCode(Input.MatterReferenceCode ?? string.Empty) },
        Participant =
        {
          Type = MigrationDbContextTables.ContactPacket,
          Id = (string)$"{Input.Contact_Id}",
          Role = Input.Contact_Role,
        },
      }.Create();
  }
}
