/*
 * Converts each legacy practice area record into a practice area packet with its subject and
 * serialized raw record, but only when the practice area option is on.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.JalmeVan.Agents
{
  internal class PracticeAreaAgent : Agent<
    Legacy.PracticeArea,
    UniversalMigrator.Agents.Include_Any
  >
  {
    public required Include_PracticeArea Include_PracticeArea { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
      Legacy.PracticeArea Input,
      QueryExtractorInputContext InputContext
    )
    {
      string id = GetPracticeAreaId(Input.Id);

      // Deleted records are still emitted, marked NotAvailable rather than skipped.
      if (Include_PracticeArea.IsEnabled())
      {
        yield return new Frame<PracticeAreaPacket>
        {
          Original =
          {
            Status = Input.IsDeleted ?
              Storage.PacketStatus.NotAvailable :
              Storage.PacketStatus.Available,
            Id = id,
            Subject = Input.Subject,
          },
          Source =
          {
            Content = SerializeToString(Input.Raw_Content),
          }
        }.Create();
      }
    }
  }
}
