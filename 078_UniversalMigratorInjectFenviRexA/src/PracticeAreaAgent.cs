/*
 * Resolves each practice-area frame to an existing practice area in the cache by matching its
 * subject to a name, creating nothing; an unmatched subject throws.
 */
using CYNOVIA.FenviRex;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Storage;
using System.Threading.Tasks;

namespace UniversalMigrator.Inject.FenviRex.Agents
{
    internal class PracticeAreaAgent
      : Agent
      <
        PracticeAreaPacket, long,
         PracticeAreaJson, Include_PracticeArea
      >
    {
        public required PracticeAreaApiCache PracticeAreas { protected get; init; }

        protected override async Task <PracticeAreaJson> InjectItemAsync(Frame <PracticeAreaPacket> Input, ConcurrentInjectorAgent9Context Context)
        {
            PracticeAreaJson? Output = null;

            if (Input.Result.Id.IsBlank())
            {
                // Both sides are trimmed before comparing, so " Tax " matches "Tax"; if several
                // areas share a name, the first found is used.
                var Existing_PracticeArea =
                  PracticeAreas
                  .Values
                  .Where(x => x.Name.Trim().AsText().Equals(Input.Final.Subject.Trim()))
                  .FirstOrDefault();

                Output =
                Existing_PracticeArea ?? throw new InvalidOperationException($"Practice area with name does not exist:  [{Input.Final.Subject}]"); ;
            }

            return Output;
        }
    }
}
