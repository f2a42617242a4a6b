/*
 * Reads contact-type JSON items from the injected Cache query and turns each one into a single
 * ContactCategoryPacket frame, but only when Include_ContactCategory is enabled. The packet's id
 * comes from the item's own Id, its reference code and subject come from the item's attributes,
 * and the serialized item plus its view URL are kept as the source.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CasePeer.Agents;
using UniversalMigrator.Connectivity.CasePeer;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePeer.Agents;

/// <summary>
/// Expected to emit: <see cref="PacketBase" /> | <see cref="FileAttachmentPosition" />
/// Should not emit: <see cref="QueryReferenceRecord" />
/// Expected relationships: Reads from nowhere
/// </summary>
internal class ContactTypeAgent : Agent<ContactTypeJson, Include_Any>
{
	/// <inheritdoc cref="Include_ContactCategory" />
	public required Include_ContactCategory Include_ContactCategory { protected get; init; }
	
	/// <inheritdoc cref="ContactTypeApiQuery" />
	public required ContactTypeApiQuery Cache { protected get; init; }
	
	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactTypeJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
	{
		{
			var ContactTypeId = Input.Id;
			
			// The mapped id is the emitted packet's own Id; nothing else in this method reads it.
			var Reverse_relationships_ContactCategory = GetContactTypeId(ContactTypeId);
			
			// When the include is disabled the item yields nothing at all.
			if (Include_ContactCategory.IsEnabled())
			{
				// Missing attributes or a null Name or Display_Name become empty strings, so
				// ReferenceCode and Subject are never null.
				yield return new Frame<ContactCategoryPacket>
				{
					Original =
					{
						Id = Reverse_relationships_ContactCategory,
						ReferenceCode = Input.Attributes?.Name ?? "",
						Subject = Input.Attributes?.Display_Name ?? ""
					},
					Source =
					{
						Content = Serialize(Input),
						View_Url = GetViewUrl(Input)
					}
				}.WithMeta(Input).Create();
			}
		}
	}

	/// <summary>
	/// The item sequence is the injected query object itself, enumerated directly.
	/// </summary>
	protected override IAsyncEnumerable<ContactTypeJson> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
