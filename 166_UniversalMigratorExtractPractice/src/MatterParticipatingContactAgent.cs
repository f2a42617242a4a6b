/*
 * Turns each cached relationship record into at most one matter-participant packet. The packet
 * links the record's matter reference to a participant id looked up through the account and
 * contact caches, and keeps the serialized record as its source content. The packet is emitted
 * only when its include flag is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.PracticePanther.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Storage;
using static UniversalMigrator.Agents.FlagOptions;

namespace UniversalMigrator.Extract.PracticePanther.Agents
{
  internal class MatterParticipatingContactAgent : Agent<RelationshipJson, Include_Any>
  {
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }

    public required RelationshipCache Cache { protected get; init; }

    public required AccountCache Accounts { protected get; init; }

    public required ContactCache Contacts { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(RelationshipJson Input, QueryExtractorInputContext InputContext)
    {
      // Awaits a finished task only so the method is a valid async iterator; no real asynchronous
      // work happens here.
      await Task.CompletedTask;

      // A missing id stays null; null! only silences the nullable warning and does not supply a
      // value.
      String
        _APId = Input.Id ?? null!;
      // The lookup runs before the flag check, so it happens even when no packet is emitted.
      var
        _TPT_orContactId = GetContactOrAccountId(Accounts, Contacts, Input.Contact_Ref?.Id);

      if (FlagOptions.IsEnabled(Include_MatterParticipatingContact, default))
        yield return new Frame<MatterParticipatingEntityPacket>
        {
          // Original
          Original =
          {
            Id = _APId,
            Matter =
            {
              Id = Input.Matter_Ref?.Id ?? null!
            },
            Participant =
            {
              Type = MigrationDbContextTables.ContactPacket,
              Id = _TPT_orContactId,
              Role = Input.Name.Coalesce()
            }
          },

          Source =
          {
            Content = Serialize(Input)
          }
        }.Create();
    }

    /// <summary>
    /// The cache is handed to the base class directly as the asynchronous item source.
    /// </summary>
    protected override IAsyncEnumerable<RelationshipJson> GetItemsAsync(CancellationToken Token) => Cache;
  }
}
