/*
 * Emits one activity tag packet for every cached code whose type is activity code or task code,
 * but only while the activity tag include rule is enabled.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Galvinor.Agents;
using UniversalMigrator.Extract.Galvinor.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Galvinor.Agents;

internal class ActivityTagAgent : Agent<Code, Include_Any>
{
	public required Include_ActivityTag Include_ActivityTag { protected get; init; }
	public required CodeCache Cache { protected get; init; }

	/// <summary>
	/// Items come from the in-memory code cache rather than a query, filtered to the two tag code
	/// types.
	/// </summary>
	protected override IAsyncEnumerable<Code> GetItemsAsync(CancellationToken Token) =>
		Cache.Where(x => x.CodeType == CodeType.ActivityCode || x.CodeType == CodeType.TaskCode);
	
	protected override async IAsyncEnumerable<object> ConvertItemAsync(Code Input, QueryExtractorInputContext InputContext)
	{
		string id	= GetCodeId(Input.Id);

		if (Include_ActivityTag.IsEnabled())
		{
			// Blank descriptions are dropped and duplicates removed before JoinDash combines the
			// rest. For example, "Draft" and "Draft" give "Draft", and a blank plus "Review" gives
			// "Review".
			string description = new[] { Input.Description_1, Input.Description_2 }
				.WhereIsNotBlank()
				.Distinct()
				.JoinDash();
			Frame<ActivityTagPacket> item = new()
			{
				Original =
				{
					Id					= id,

					ReferenceCode		= Input.ReferenceCode,
					Description			= description,
				},
			};
			yield return item.CreateIfValid()!;
		}
	}
}
