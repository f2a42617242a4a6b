/*
 * Turns each Clio custom field set into a custom field category packet, plus one membership packet
 * for each custom field listed in the set. The parent type picks which contact or matter include
 * settings apply. Category and membership frames are gated independently. GetItemsAsync reads the
 * sets from the synchronizer's cached API client when one is set.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Clio.Agents;

internal class CustomFieldGroupAgent : Agent<CustomFieldGroupJson, Include_Any>
{
	public required Include_ContactCustomFieldCategory Include_ContactCustomFieldCategory { protected get; init; }

	public required Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition { protected get; init; }

	public required Include_MatterCustomFieldCategory Include_MatterCustomFieldCategory { protected get; init; }

	public required Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition { protected get; init; }

	public required CustomFieldGroupSynchronizer CustomFieldSets { protected get; init; }

	/// <summary>
	/// Yields at most one category frame, followed by one participation frame per entry in
	/// Custom_Fields when participation is included.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(CustomFieldGroupJson Input, QueryExtractorInputContext InputContext, CachedApiClient ApiClient)
	{
		var id = $"{Input.Id}";
		// A parent type other than Contact or Matter is treated as Contact, the same mapping the
		// definition agent uses.
		var parentType = Input.Parent_Type switch
		{
			ContactOrMatterType.Contact => MigrationDbContextTables.ContactPacket,
			ContactOrMatterType.Matter => MigrationDbContextTables.MatterPacket,
			_ => MigrationDbContextTables.ContactPacket,
		};
		// Every category packet gets the Default kind. Only the name, visibility and parent type
		// vary with the input.
		if (this.Include_ContactCustomFieldCategory.Includes_Parent(parentType) || this.Include_MatterCustomFieldCategory.Includes_Parent(parentType))
		{
			var visibility = Input.Displayed ? CustomFieldCategoryPacketVisibility.Visible : CustomFieldCategoryPacketVisibility.Hidden;
			yield return new Frame<CustomFieldCategoryPacket>()
			{
				Original =
				{
					Id = id,
					Kind = CustomFieldCategoryPacketKind.Default,
					Subject = Input.Name ?? string.Empty,
					Visibility = visibility,
					Parent =
					{
						Type = parentType,
					},
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input),
				},
			}.WithMeta(Input).Create();
		}
		if (this.Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition.Includes_Parent(parentType) || this.Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition.Includes_Parent(parentType))
		{
			// Order is the index that WithIndexes pairs with each custom field, so a field's place
			// in the set's list becomes its DisplayOrder.
			foreach (var (Order, CustomField) in (Input.Custom_Fields).EmptyIfNull().WithIndexes())
			{
				var participantId = $"{CustomField.Id}";
				yield return new Frame<CustomFieldCategoryParticipatingEntityPacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(
							id,
							participantId
						),
						DisplayOrder = Order,
						CustomFieldCategory =
						{
							Id = id,
						},
						Participant =
						{
							Type = MigrationDbContextTables.CustomFieldDefinitionPacket,
							Id = participantId,
						},
					},
				}.Create();
			}
		}
	}

	/// <summary>
	/// Falls back to the base item source unless CustomFieldSets has an ApiClient. In that case the
	/// sets come from that client's CustomFieldDefinitionSets cache.
	/// </summary>
	protected override IAsyncEnumerable<CustomFieldGroupJson> GetItemsAsync(CancellationToken Token)
	{
		var GetItemsAsync = base.GetItemsAsync(Token);
		if (this.CustomFieldSets.ApiClient is { } ApiClient)
		{
			GetItemsAsync = ApiClient.CustomFieldDefinitionSets.Cache.WhereEnumerableAsync();
		}
		return GetItemsAsync;
	}
}
