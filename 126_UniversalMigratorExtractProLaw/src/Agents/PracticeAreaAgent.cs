/*
 * Maps each practice area row to one practice area packet and yields it.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ProLaw.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ProLaw.Agents;

class PracticeAreaAgent : Agent<PracticeArea, Include_PracticeArea> {
  protected override async IAsyncEnumerable<object> ConvertItemAsync (PracticeArea Input, QueryExtractorInputContext InputContext) {
    // The display name fills Id, reference code, subject and description alike, so two areas with
    // the same display name produce packets with the same Id.
    Frame<PracticeAreaPacket> Output = new Frame<PracticeAreaPacket>() {
        Original = {
          Id = Input.DisplayName,
          ReferenceCode = Input.DisplayName,
          Subject = Input.DisplayName,
          Description = Input.DisplayName,
        }
    };
    yield return Output.Create();
  }

}
