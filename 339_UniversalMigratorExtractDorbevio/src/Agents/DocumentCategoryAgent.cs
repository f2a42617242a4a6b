/*
 * Turns each legacy Category into exactly one DocumentCategoryPacket frame, with the numeric Id
 * rendered as text and the Description carried over as the Subject.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dorbevio.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dorbevio.Agents
{
	internal class DocumentCategoryAgent : Agent<Category, Include_DocumentCategory>
	{
		protected override IAsyncEnumerable<object> ConvertItemAsync(Category Input, QueryExtractorInputContext InputContext)
		{
			return EnumeratorAsync();

			async IAsyncEnumerable<object> EnumeratorAsync()
			{
				yield return new Frame<DocumentCategoryPacket>
				{
					Original =
					{
						Id = $"{Input.Id}",
						Subject = Input.Description,
					}
				}.Create();
			}
		}
	}
}
