/*
 * Streams practice areas from the injected cache. When the practice-area include is enabled, each
 * one becomes a single packet carrying its reference code, subject and description under an id
 * derived from the source id.
 */
using Framework.Extensions;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Needles.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Needles.Agents;

internal class PracticeAreaAgent : Agent<PracticeArea, Include_Any>
{
	public required Include_PracticeArea Include_PracticeArea { protected get; init; }

	public required PracticeAreaCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(PracticeArea Input, QueryExtractorInputContext InputContext)
	{
		string PracticeAreaId = GetPracticeAreaId(Input.Id);

		if (Include_PracticeArea.IsEnabled())
		{
			Frame<PracticeAreaPacket> Output = new()
			{
				Original =
				{
					Id = PracticeAreaId,
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Subject,
					Description = Input.Description
				}
			};
			yield return Output.Create();
		}
	}

	/// <summary>
	/// The cache is itself the async sequence, so items come straight from it and the cancellation
	/// token is not passed on.
	/// </summary>
	protected override IAsyncEnumerable<PracticeArea> GetItemsAsync(CancellationToken Token) => Cache;
}
