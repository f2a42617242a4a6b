/*
 * Turns one legacy practice area row into a practice area packet holding its id and subject. Each
 * input yields at most one item. Rows are skipped when the include switch is off or the id is
 * empty.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Winvantage.Agents;

using Legacy = UniversalMigrator.Extract.Winvantage.Legacy;

class PracticeAreaAgent : Agent<Legacy.PracticeArea, Include_Any>
{
	public required Include_PracticeArea	Include_PracticeArea { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.PracticeArea Input, QueryExtractorInputContext InputContext)
	{
		object?					Output	= null;

		if (Include_PracticeArea.IsEnabled() == true && Input.Id.IsNotNullOrEmpty() == true)
		{
			Frame<PracticeAreaPacket>	Pa	= new();

			Pa.Original.Id		= Input.Id;
			Pa.Original.Subject	= Input.Subject;
			Output				= Pa.CreateIfValid();
		}

		// A null result from CreateIfValid also yields nothing.
		if (Output is not null)
		{
			yield return Output;
		}
	}
}
