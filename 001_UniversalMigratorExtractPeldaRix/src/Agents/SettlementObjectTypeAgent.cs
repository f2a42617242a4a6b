/*
 * Turns settlement-type picklist items from the cache into custom field presets. GetItemsAsync
 * supplies the matching items, and ConvertItemAsync maps each one to a single preset frame when
 * the custom field preset include is enabled. Each preset is tied to the settlement type property
 * of the settlement custom object and keeps the item's text and created and updated stamps.
 */
namespace UniversalMigrator.Extract.PeldaRix.Agents;

using Legacy;
using Storage;
using System.Collections.Immutable;
using UniversalMigrator.Agents;

internal class SettlementObjectTypeAgent : Agent<PicklistItem1, Include_Any>
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync(PicklistItem1 Input, QueryExtractorInputContext InputContext)
	{
		// While the include is disabled, an item yields nothing.
		if ( Include_CustomObjectCustomFieldPreset.IsEnabled(false) )
		{
			var Id    = GetPicklistItem1Id(Input.Id);
			// Every preset from this agent points at this same property.
			var CO_Id = GetCustomObjectPropertyId(CustomObject_Settlement, CustomObject_Settlement_SettelmentType_Id);

			var Output = new Frame<CustomFieldPresetPacket>()
			{
				Original =
				{
					Id             =  Id,
					ReferenceCode  =  Input.ReferenceCode,
					Subject        =  Input.Subject,
					Description    =  Input.Description,
					CustomFieldDefinition =
					{
						Id  =  CO_Id
					},

					Created       =
					{
						At  =  GetCreatedAt( Input ),
						By  =  PolymorphicIds.FromUser( GetCreatedBy( Input ) )
					},
					Updated       =
					{
						At  =  GetUpdatedAt( Input ),
						By  =  PolymorphicIds.FromUser( GetUpdatedBy( Input ) )
					}
				}
			}.Create();

			yield return Output;
		}
	}

	protected override IAsyncEnumerable<PicklistItem1> GetItemsAsync(CancellationToken Token)
	{
		// Only cache entries whose picklist type is the settlement type are returned.
		return Cache.SafeValues
				   .Where
					 (
					   x => x.PicklistType == PicklistType.SettlementType
					 )
				   .ToAsyncEnumerable
					( );
	}

	public required Include_CustomObjectCustomFieldPreset Include_CustomObjectCustomFieldPreset { protected get; init; }

	public required PicklistItem1Cache Cache { protected get; init; }
}
