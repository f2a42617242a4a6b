/*
 * Turns each client-group record into one contact-category packet when the category include switch
 * is on, carrying its id, group name and notes plus the serialized source.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Obvano;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Obvano.Agents
{
  internal class ContactCategoryAgent
    : Agent<ClientGroupJson, Include_Any>
  {
    required public Include_ContactCategory Include_ContactCategory { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ClientGroupJson Input, QueryExtractorInputContext InputContext)
    {
      // The record's own id is used directly, with no aggregate id or parent, unlike the address
      // agents.
      string id = Input.Id ?? string.Empty;

      if (Include_ContactCategory.IsEnabled())
      {
        Frame<ContactCategoryPacket>? frame = new()
        {
          Original = new ContactCategoryPacket
          {
            Id = id,
            Subject = Input.GroupName ?? string.Empty,
            Description = Input.Notes ?? string.Empty
          },
          Source =
          {
            Content = Serialize(Input)
          }
        };

        // Finishes with Create, where the address agents use CreateIfValid.
        Frame<ContactCategoryPacket> frameOk = frame.Create();

        yield return frameOk;
      }
    }
  }
}
