/*
 * Emits a fixed set of seeded frames that do not depend on any fetched data, chosen by which
 * include options are on. GetItemsAsync builds every frame itself. ConvertItemAsync passes each
 * item through unchanged, so whatever the generator yields reaches the output as is. Frames come
 * out in a fixed order: the internal contact frame, the matter custom templates, the two custom
 * object definitions, the custom field definitions, then the default rate class.
 */
namespace UniversalMigrator.Extract.Clio.Agents;

using System.Collections.Generic;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using static UniversalMigrator.Storage.VirtualRecords;

using CYNOVIA.Clio.Caching;

#pragma warning disable IDE0001, IDE0005, IDE0007
	using static UniversalMigrator.Agents.FlagOptions;
	using static UniversalMigrator.Agents.PacketEngineOption;
	using static AgentHelpers;
	using static Storage.MigrationDbContextTables;
	using static Storage.CustomFieldDefinitionPacketKind;
	using static Storage.FrameExtensions;
#pragma warning restore IDE0001, IDE0005, IDE0007

internal class StaticDataAgent : Agent<object, Include_Any>
{
	public required Include_Contact Include_Contact { protected get; init; }
	public required Include_Matter Include_Matter { protected get; init; }
	public required Include_CustomObjectDefinition Include_CustomObjectDefinition { protected get; init; }
	public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
	public required Include_DocumentFileCustomFieldDefinition Include_DocumentFileCustomFieldDefinition { protected get; init; }
	public required Include_RateClass Include_RateClass { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync
	(
		object Input,
		QueryExtractorInputContext InputContext,
		CachedApiClient ApiClient
	)
	{
		// Items arrive as finished frames, so conversion is the identity and each input yields
		// exactly one output.
		yield return Input;
	}

	protected override async IAsyncEnumerable<object> GetItemsAsync(System.Threading.CancellationToken Token)
	{
		// Each include gate adds its frames independently, so turning one option off removes only
		// its own frames.
		if (Include_Contact.IsEnabled())
		{
			yield return Contact.Internal.Frame();
		}

		if (Include_Matter.IsEnabled())
		{
			yield return Matter.CustomTemplates.Frame();
		}

		if (Include_CustomObjectDefinition.IsEnabled())
		{
			// Two definitions are emitted when this include is on, and each uses its own id as its
			// subject.
			foreach (var customObjectDefinitionId in new[]
			{
				DamageCustomObjectDefinitionId,
				MedicalRecordCustomObjectDefinitionId
			})
			{
				yield return FrameExtensions.Create(new Frame<CustomObjectDefinitionPacket>
				{
					Original = {
					Id = customObjectDefinitionId,
					Subject = customObjectDefinitionId,
					},
				});
			}
		}

		(string ParentId, string Key, string Kind)[] customFields = new[]
		{
			(ContactPacket, CustomFieldDefinitionPacketNames.Birth_Date, Date),
			(ContactPacket, CustomFieldDefinitionPacketNames.Ledes_ClientId, TextLine),
			(ContactPacket, CustomFieldDefinitionPacketNames.Tax_IdentificationNumber, TextLine),
			(MatterPacket, CustomFieldDefinitionPacketNames.ContingencyFee_Recipient, UserPacket),
			(MatterPacket, CustomFieldDefinitionPacketNames.ContingencyFee_Percentage, Number),
			(MatterPacket, CustomFieldDefinitionPacketNames.External_ReferenceCode, TextLine),
			(MatterPacket, CustomFieldDefinitionPacketNames.Custom_ReferenceCode, TextLine),
			(MatterPacket, CustomFieldDefinitionPacketNames.Location, TextLine),
			(MatterPacket, CustomFieldDefinitionPacketNames.Statute_Date, Date),
			(DocumentFilePacket, CustomFieldDefinitionPacketNames.Author_Name, TextLine),
		};

		// Each tuple names the parent packet type the field belongs to, the field key and its
		// value kind. A row is emitted if any of the three custom field includes reports
		// Includes_Parent as true for that parent. For example, the Birth_Date row is kept
		// whenever any of them accepts ContactPacket, whichever include that is.
		foreach (var customField in customFields)
		{
			if
			(
				Include_ContactCustomFieldDefinition.Includes_Parent(customField.ParentId)
				||
				Include_MatterCustomFieldDefinition.Includes_Parent(customField.ParentId)
				||
				Include_DocumentFileCustomFieldDefinition.Includes_Parent(customField.ParentId)
			)
			{
				// AggregateId combines the parent type and the key into the id, so the same key
				// under two parents yields two different ids. Parent.Type records the owning
				// packet type.
				yield return FrameExtensions.Create(new Frame<CustomFieldDefinitionPacket>
				{
					Original = {
					Id = Frame.AggregateId(customField.ParentId, customField.Key),
					Kind = customField.Kind,
					Subject = customField.Key,
					Parent =
					{
						Type = customField.ParentId,
					},
					},
				});
			}
		}

		if (Include_RateClass.IsEnabled())
		{
			// The id and subject both come from RateClassPackets defaults, which gives exactly one
			// rate class frame when the include is on.
			var rateClassId = RateClassPackets.DefaultId();
			yield return FrameExtensions.Create(new Frame<RateClassPacket>
			{
				Original = {
				Id = rateClassId,
				Subject = RateClassPackets.DefaultSubject(),
				},
			});
		}
	}
}
