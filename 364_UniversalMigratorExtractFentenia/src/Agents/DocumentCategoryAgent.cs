/*
 * Converts each document category into at most one DocumentCategoryPacket keyed by its Id. The
 * display name becomes the subject and the display text becomes the description, and nothing is
 * emitted when the document-category include is off.
 */
using System.Collections.Generic;

using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Graph;
using UniversalMigrator.Extract.FenteniaCloud.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FenteniaCloud.Agents
{
	class DocumentCategoryAgent : Agent<DocumentCategory, Include_Any>
	{
		public required Include_DocumentCategory Include_DocumentCategory { protected get; init; }
		protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentCategory Input, QueryExtractorInputContext InputContext)
		{
			string ID = $"{Input.Id}";

			if (Include_DocumentCategory.IsEnabled())
			{
				// The display order is carried over unchanged, so the categories keep their source
				// ordering.
				var Original = new Frame<UniversalMigrator.Storage.DocumentCategoryPacket>()
				{
					Original =
					{
						Id = ID,

						DisplayOrder = Input.DisplayOrder,

						Subject = Input.DisplayName,
						Description = Input.DisplayText,
					}
				}
				.WithMeta(TargetTimeZone, Input).Create();
				yield return Original;
			}
		}
	}
}
