using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Tabs3Billing.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tabs3Billing.Agents;

/// <summary>
/// Converts each legacy office into one office packet, under the id that the matters' office links
/// name, only when office output is enabled.
/// </summary>
class OfficeAgent : Agent<Office, Include_Any>
{
  public required Include_Office Include_Office { protected get; init; }

  protected override async IAsyncEnumerable<object> ConvertItemAsync(Office Input,
                                                                     QueryExtractorInputContext InputContext)
  {
    if(Include_Office.IsEnabled())
    {
      yield return new Frame<OfficePacket>()
                  .With(x => x.Original.Id                    = GetOfficeId(Input.Id))
                  .With(x => x.Original.ReferenceCode         = Input.ReferenceCode ?? string.Empty)
                  .With(x => x.Original.Subject               = Input.Subject ?? string.Empty)
                  .With(x => x.Source.Content                 = SerializeToString(Input))
                  .Create();
    }
  }
}
