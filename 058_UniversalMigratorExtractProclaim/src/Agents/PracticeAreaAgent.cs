/*
 * Maps each Proclaim practice area to a practice area packet, keeping only its id, written as
 * text, and its subject.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Proclaim.Legacy;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.Proclaim.Agents;

internal class PracticeAreaAgent : Agent<PracticeArea, Include_PracticeArea>
{
    protected override async IAsyncEnumerable<object> ConvertItemAsync(PracticeArea Input, QueryExtractorInputContext InputContext)
    {
        yield return new Frame<PracticeAreaPacket>
        {
	        Original =
	        {
		        Id = $"{Input.Id}",
		        Subject = Input.Subject
	        }
        }.Create();
    }
}
