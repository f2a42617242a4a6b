/*
 * Maps each legacy PracticeArea row to one PracticeAreaPacket keyed by the row's id, and yields
 * nothing while the practice-area include switch is off.
 */
using System.Collections.Generic;
using UniversalMigrator;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.ZalroRio.Legacy;

using UniversalMigrator.Extract.ZalroRio;
using UniversalMigrator.Extract;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.ZalroRio.Agents
{
	class PracticeAreaAgent : Agent<PracticeArea, Include_Any>
	{
		public required Include_PracticeArea Include_PracticeArea { protected get; init; }

		protected override async IAsyncEnumerable<object> ConvertItemAsync(PracticeArea Input,
			QueryExtractorInputContext InputContext)
		{
			// Unlike the contact ids, this id is used as it is, without being combined through
			// AggregateId.
			var Id = $"{Input.Id}";

			if (Include_PracticeArea.IsEnabled())
			{
				// GetLanguageValue turns Input.Subjects into the single value stored as the
				// packet's Subject.
				var Subject = GetLanguageValue(Input.Subjects);

				var PracticeArea = new Frame<PracticeAreaPacket>
				{
					Original =
					{
						Id = Id,
						ReferenceCode = Input.ReferenceCode,
						Subject = Subject,
					}
				}
				.CreateIfValid();

				yield return PracticeArea;
			}
		}
	}
}
