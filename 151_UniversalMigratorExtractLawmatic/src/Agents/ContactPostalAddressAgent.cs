/*
 * Converts cached postal address records whose parent is a person into postal address packets.
 * Each record yields one packet, holding location and primary flag read from its label, its city,
 * region, postal code and country, a polymorphic parent id, and its serialized source with a view
 * URL. When the contact postal address include is disabled, records yield nothing.
 */
namespace UniversalMigrator.Extract.Lawmatics.Agents;

using global::UniversalMigrator.Storage;
using global::UniversalMigrator.Connectivity.Lawmatics;
using global::UniversalMigrator.Agents;
using global::UniversalMigrator.Common.Lawmatics.Agents;

internal class ContactPostalAddressAgent
	:
		Agent<PostalAddressJson, Include_Any>
{
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
	
	public required PostalAddressApiCache Addresses { protected get; init; }
	
	
	protected override async IAsyncEnumerable<object> ConvertItemAsync (PostalAddressJson Input, QueryExtractorInputContext InputContext)
	{
		if (!Include_ContactPostalAddress.IsEnabled())
			yield break;
		
		// The label feeds location, the primary flag and the subject, so changing label handling
		// affects all three.
		var location = AddressPacketLocations.Parse(Input.Attributes?.Label);
		var isPrimary = AddressPacketLocations.IsPrimary(Input.Attributes?.Label);
		
		var (parentType, parentId) = GetParentId(Input.Relationships?.Addressable);
		var frame = new Frame<PostalAddressPacket>()
		{
			Original =
			{
				Id = GetId(Input),
				Subject = Input.Attributes?.Label ?? "",
				Location = location,
				IsPrimary = isPrimary,
				City = Input.Attributes?.City ?? "",
				Region = Input.Attributes?.State ?? "",
				PostalCode = Input.Attributes?.ZipCode ?? "",
				Country = Input.Attributes?.Country ?? "",
				Parent = PolymorphicIds.From(parentType, parentId),
			},
			
			Source =
			{
				Content = Serialize(Input),
				View_Url = GetViewUri(Input),
			}
		};
		
		// Both street lines are attached, absent ones as empty strings, before metadata is added
		// and the packet is created.
		var result = FrameExtensions.Create(
			AgentHelpers.WithMeta(
				PostalAddressPackets.WithStreets(frame,
				[
					Input.Attributes?.Street ?? "",
					Input.Attributes?.Street2 ?? ""
				]),
				Input));
		
		yield return result;
	}
	
	
	protected override IAsyncEnumerable<PostalAddressJson> GetItemsAsync(CancellationToken Token)
	{
		// Only the person group of the cache is read; addresses of other parent types never reach
		// this agent.
		return Addresses.By_ParentType.SafeGetValue(JsonType.Person).ToAsyncEnumerable();
	}
	
	
}
