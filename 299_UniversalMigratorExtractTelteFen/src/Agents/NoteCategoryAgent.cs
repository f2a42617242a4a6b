/*
 * Maps each legacy note category to a single NoteCategoryPacket frame, keeping its display order,
 * reference code and subject, with metadata from the input and the target time zone.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TelteFen.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TelteFen.Agents;

internal class NoteCategoryAgent : Agent<NoteCategory, Include_Any>
{
	public required Include_NoteCategory Include_NoteCategory { protected get; init; }

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(NoteCategory Input, QueryExtractorInputContext InputContext)
	{
		var id = GetNoteCategoryId(Input.Id);

		// When this switch is off the enumerable yields nothing, though the id lookup above has
		// already run.
		if (Include_NoteCategory.IsEnabled())
			yield return new Frame<NoteCategoryPacket>
			{
				Original =
				{
					Id = id, 
					DisplayOrder = Input.DisplayOrder, 
					ReferenceCode = Input.ReferenceCode, 
					Subject = Input.Subject
				}
			}.WithMeta(Input, TargetTimeZone).Create();
	}
}
