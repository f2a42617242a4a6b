using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Tabs3Billing.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tabs3Billing.Agents;

/// <summary>
/// Converts each legacy practice area into one practice area packet, its numeric code as the
/// reference code, only when practice area output is enabled.
/// </summary>
class PracticeAreaAgent : Agent<PracticeArea, Include_Any>
{
  public required Include_PracticeArea Include_PracticeArea { protected get; init; }

  protected override async IAsyncEnumerable<object> ConvertItemAsync(PracticeArea Input,
                                                                     QueryExtractorInputContext InputContext)
  {
    if(Include_PracticeArea.IsEnabled())
    {
      yield return new Frame<PracticeAreaPacket>()
                  .With(x => x.Original.Id                    = $"{Input.Id}")
                  .With(x => x.Original.ReferenceCode         = $"{Input.ReferenceCode}")
                  .With(x => x.Original.Subject               = Input.Subject ?? string.Empty)
                  .With(x => x.Source.Content                 = SerializeToString(Input))
                  .Create();
    }
  }
}
