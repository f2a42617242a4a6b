/*
 * Turns each document tag read from DocumentTagQuery into a TagPacket frame, yielding one per tag
 * when the tag include is enabled and none otherwise. Names fall back to Constants.unknown, the
 * creator is resolved by name through the user cache, and the serialized input is kept as source
 * content.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LexWorkplace;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LexWorkplace.Agents;

internal class DocumentTagAgent : Agent<DocumentTagJson, Include_Any>
{
#pragma warning disable CS9126 // Parameter is required by analyzers
	public required Include_Tag Include_Tag { protected get; init; }
	public required DocumentTagQuery Cache { protected get; init; }
	public required GroupUserCache_ByName UserApiCache_ByName { protected get; init; }
#pragma warning restore CS9126 // Parameter is required by analyzers

	protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentTagJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
	{
		// The tag id is derived from the input's id; unlike the status preset, the tag frame
		// attaches no custom field definition.
		var tagId = GetDocumentTagId(Input.Id);

		/*everything*/
		{
			if (Include_Tag.IsEnabled())
			{
				var repackagedTag =
					new Frame<TagPacket>
					{
						Original =
						{
							Status = GetStatus(Input.Status),
							Id = tagId,
							Subject = Input.Name ?? Constants.unknown,
							Created =
								{
									By = PolymorphicIds.FromUser(GetUserId_FromName(Input.CreatedBy,
										UserApiCache_ByName))
								},
							Updated =
								{
									At = Input.LastUpdated,
								},
						},
						Source =
						{
							Content = SerializeToString(Input),
							View_Url = GetViewUrl(Input),
						},
					}.Create();
				yield return repackagedTag;
			}
		}
	}

	protected override IAsyncEnumerable<DocumentTagJson> GetItemsAsync(CancellationToken Token) => Cache;
}
