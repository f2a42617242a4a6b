/*
 * Builds a two-level tree of document category packets from the pick list whose reference code
 * marks document types. GetItemsAsync does all the work and yields finished packets, so
 * ConvertItemAsync only passes each input through unchanged. Each top-level category is yielded
 * before its own children. Nothing is produced when the option is off.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.AderantExpert.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

class DocumentCategoryAgent : Agent<object, Include_Any>
{
	#region Options

	required public Include_DocumentCategory Include_DocumentCategory { protected get; init; }

	#endregion

	#region Dependencies

	required public PickListCache_ByReferenceCode PickListCache_ByReferenceCode { protected get; init; }
	required public PickListItemCache_ByPickListId PickListItemCache_ByPickListId { protected get; init; }
	required public PickListItem2Cache_ByPickListItemId PickListItem2Cache_ByPickListItemId { protected get; init; }

	#endregion

	#region Initialization

	#endregion

	#region Implementation

	protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
	{
		yield return Input;
	}

	protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token = default)
	{
		if (Include_DocumentCategory.IsEnabled())
		{
			// Top-level categories are the items of the DocType pick list, found through the cache
			// keyed by pick list id.
			var PickListItems = PickListItemCache_ByPickListId.ByIds[PickListCache_ByReferenceCode.DocType?.Id];

			foreach (var PickListItemA in PickListItems)
			{
				// Timestamps are shifted into the target time zone, and the creator and updater
				// become user references.
				var Frame1 = new Frame<DocumentCategoryPacket>
				{
					Original =
					{
						Id = GetDocumentCategory1Id(PickListItemA.Id),
						ReferenceCode = PickListItemA.ReferenceCode,
						Subject = PickListItemA.Subject,
						Created =
						{
							At = PickListItemA.Created_At.WithTimeZone(TargetTimeZone.Value),
							By = PolymorphicIds.FromUser($"{PickListItemA.Created_By}")
						},
						Updated =
						{
							At = PickListItemA.Updated_At.WithTimeZone(TargetTimeZone.Value),
							By = PolymorphicIds.FromUser($"{PickListItemA.Updated_By}")
						}
					}
				};

				yield return Frame1.Create();

				// Second-level items are looked up by the id of the top-level item that owns them.
				var PickListItem2s = PickListItem2Cache_ByPickListItemId.ByIds[PickListItemA.Id];

				foreach (var PickListItemB in PickListItem2s)
				{
					// A child's Subject joins the parent and child subjects. Its parent reference
					// reuses the same GetDocumentCategory1Id call as the parent's own Id, so the
					// two match. The raw item is also kept, serialized, as source content.
					var Frame2 = new Frame<DocumentCategoryPacket>
					{
						Original =
						{
							Id = GetDocumentCategory2Id(PickListItemB.Id),
							ReferenceCode = PickListItemB.ReferenceCode,
							Subject = Frame.AggregateId(PickListItemA.Subject, PickListItemB.Subject),
							ParentDocumentCategory =
							{
								Id = GetDocumentCategory1Id(PickListItemA.Id),
							},
							Created =
							{
								At = PickListItemB.Created_At.WithTimeZone(TargetTimeZone.Value),
								By = PolymorphicIds.FromUser($"{PickListItemB.Created_By}")
							},
							Updated =
							{
								At = PickListItemB.Updated_At.WithTimeZone(TargetTimeZone.Value),
								By = PolymorphicIds.FromUser($"{PickListItemB.Updated_By}")
							}
						},
						Source =
						{
							Content = SerializeToString(PickListItemB)
						}
					};

					yield return Frame2.Create();
				}
			}
		}
	}

	#endregion
}
