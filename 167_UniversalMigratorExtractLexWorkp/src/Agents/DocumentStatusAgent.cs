/*
 * Turns each document status read from DocumentStatusQuery into a CustomFieldPresetPacket frame.
 * GetItemsAsync hands the query over as the item stream, and ConvertItemAsync yields one frame per
 * status when the custom field preset include is enabled and nothing otherwise. The creator's name
 * is resolved to a user id through the by-name user cache.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LexWorkplace;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LexWorkplace.Agents;

internal class DocumentStatusAgent : Agent<DocumentStatusJson, Include_Any>
{
#pragma warning disable CS9126 // Parameter is required by analyzers
	public required Include_DocumentFileCustomFieldPreset Include_DocumentFileCustomFieldPreset { protected get; init; }
	public required DocumentStatusQuery Cache { protected get; init; }
	public required GroupUserCache_ByName UserApiCache_ByName { protected get; init; }
#pragma warning restore CS9126 // Parameter is required by analyzers

	protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentStatusJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
	{
		// The preset id comes from the status id; it is computed even when the include is off and
		// nothing is yielded.
		var customFieldPresetId = GetDocumentStatusId(Input.Id);

		/*everything*/
		{
			if (Include_DocumentFileCustomFieldPreset.IsEnabled())
			{
				// Every preset points at the one static definition keyed by DocumentFilePacket and
				// Custom_Status. A missing name becomes Constants.unknown, and the serialized
				// input plus its view URL are kept as the source.
				var repackagedCustomFieldPreset =
					new Frame<CustomFieldPresetPacket>
					{
						Original =
						{
							Status = GetStatus(Input.Status),
							Id = customFieldPresetId,
							Subject = Input.Name ?? Constants.unknown,
							CustomFieldDefinition =
								{
									Id = GetStaticCustomFieldDefinitionId(
										MigrationDbContextTables.DocumentFilePacket,
											CustomFieldDefinitionPacketNames.Custom_Status)
								},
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
				yield return repackagedCustomFieldPreset;
			}
		}
	}

	protected override IAsyncEnumerable<DocumentStatusJson> GetItemsAsync(CancellationToken Token) => Cache;
}
