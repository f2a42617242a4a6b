/*
 * Turns cached Name records of type ActivityCode into time activity template packets, one per
 * record, when the TimeActivityTemplate include is enabled. GetItemsAsync supplies the filtered
 * names and ConvertItemAsync yields nothing for them while the include is off.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeSlips.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeSlips.Agents;

internal class ActivityTimeEntryTemplateAgent : Agent<Name, Include_Any>
{
	public required Include_TimeActivityTemplate Include_TimeActivityTemplate { protected get; init; }
	public required NameCache Names { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Name Input, QueryExtractorInputContext InputContext)
	{
		// The input's Id is formatted as a string to become the packet's Id.
		var Id = $"{Input.Id}";
		if (Include_TimeActivityTemplate.IsEnabled())
		{
			var Item = new Frame<TimeActivityTemplatePacket>
			{
				Original =
				{
					Id = Id,
					ReferenceCode = Input.Activity_DisplayNumber(),
					Subject = Input.Activity_Subject(),
					Description = Input.Activity_Description()
				}
			}.Create();
			yield return Item;
		}
	}

	/// <summary>
	/// Filters Names.SafeValues in memory, then exposes the result as an async sequence.
	/// </summary>
	protected override IAsyncEnumerable<Name> GetItemsAsync(CancellationToken Token) => Names.SafeValues
		.Where(x => x.NameType == NameType.ActivityCode)
		.ToAsyncEnumerable();
}
