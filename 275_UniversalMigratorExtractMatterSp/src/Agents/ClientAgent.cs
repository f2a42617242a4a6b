/*
 * Turns one client record into contact-side packets, and each group is gated by its own include
 * switch. The groups are the contact itself, its membership in a client-type category, a fixed set
 * of custom field values, and its participation in the client's branch office. Every packet is
 * keyed from the id derived from the client id. The contact table name serves as the participant
 * type and as the owner of the custom fields, so all outputs refer back to the same contact.
 * Picklist lookups resolve the marketing source and client status before their ids are converted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.MatterSphere.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MatterSphere.Agents;

internal class ClientAgent
			: Agent<Client, Include_Any>
{
	public required Include_Contact Include_Contact { protected get; init; }
	public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
	public required Include_OfficeParticipatingContact Include_OfficeParticipatingContact { protected get; init; }
	public required PicklistItemLookup_ByTypeByCodeByCulture Picklists { protected get; init; }

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(Client Input, QueryExtractorInputContext InputContext)
	{
		var targetable = Input.Id.GetClientId();
		// This is shared by every packet below. It serves both as the participant type and as the
		// scope for static custom field definition ids.
		var tableName = MigrationDbContextTables.ContactPacket;

		if (Include_Contact.IsEnabled())
		{
			var packet = new Frame<ContactPacket>
			{
				Original =
				{
					Status = Input.IsPreClient == true ? PacketStatus.Deleted : PacketStatus.Active,
					Id = targetable,
					Kind = ContactPacketKind.Client,
					ReferenceCode = Input.ReferenceCode,
					FullName = Input.FullName
				},
			}
				.WithMeta(Input, TargetTimeZone)
				.Create();

			yield return packet;
		}

		if (Include_ContactCategoryParticipatingContact.IsEnabled())
		{
			var packet = new Frame<ContactCategoryParticipatingEntityPacket>
			{
				Original =
				{
					Id = targetable,
					
					ContactCategory =
					{
						Id = Input.ClientTypeId.GetClientTypeId(),
					},
					
					Participant =
					{
						Type = tableName,
						Id = targetable,
					},
				},
			}
				.CreateIfValid();

			yield return packet;
		}

		if (Include_ContactCustomFieldValue.IsEnabled())
		{
			// Only the first matching picklist item is used. When none match, the null-conditional
			// passes a null id into the id converter.
			var marketingSourcePicklist = Picklists.GetByIds(PicklistItemTypes.MarketingSource, Input.MarketingSourceId).FirstOrDefault();
			var clientStatusPicklist = Picklists.GetByIds(PicklistItemTypes.ClientStatus, Input.ClientStatusId).FirstOrDefault();

			// Each pair links a static custom field definition of the contact table to one client
			// value, and the loop emits one packet per pair.
			var customFieldRaw = new []
			{
				(Id: tableName.GetStaticCustomFieldDefinitionId(CustomFieldDefinitionPacketNames.Special_Note), Value: Input.SpecialNote),
				(Id: tableName.GetStaticCustomFieldDefinitionId(CustomFieldDefinitionPacketNames.Billing_Note), Value: Input.StopReason),
				(Id: tableName.GetStaticCustomFieldDefinitionId(CustomFieldDefinitionPacketNames.Name_Nickname), Value: Input.NickName),
				
				(Id: tableName.GetStaticCustomFieldDefinitionId(CustomFieldDefinitionPacketNames.Marketing_Source), Value: (marketingSourcePicklist?.Id).GetMarketingSourceId(tableName)!),
				(Id: tableName.GetStaticCustomFieldDefinitionId(CustomFieldDefinitionPacketNames.Custom_Status), Value: (clientStatusPicklist?.Id).GetClientStatusId(tableName)!),

				(Id: tableName.GetStaticCustomFieldDefinitionId(CustomFieldDefinitionPacketNames.ReferredBy), Value: Input.SourceContactId.GetContactId()!),
				(Id: tableName.GetStaticCustomFieldDefinitionId(CustomFieldDefinitionPacketNames.PrimaryPointOfContact), Value: Input.DefaultContactId.GetContactId()!),
				(Id: tableName.GetStaticCustomFieldDefinitionId(CustomFieldDefinitionPacketNames.SourcedBy), Value: Input.SourceUserId.GetUserId()!),
			};

			foreach (var item in customFieldRaw)
			{
				var packet = new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Id = Frame.AggregateId(targetable, item.Id),
						Value = item.Value,
						Parent = PolymorphicIds.From(targetable, tableName),

						CustomFieldDefinition =
						{
							Id = item.Id,
						},
					},
				}
					.CreateIfValid();

				yield return packet;
			}
		}

		if (Include_OfficeParticipatingContact.IsEnabled())
		{
			var packet = new Frame<OfficeParticipatingEntityPacket>
			{
				Original =
				{
					Id = targetable,
					
					Office =
					{
						Id = Input.BranchId.GetBranchId(),
					},
					
					Participant =
					{
						Type = tableName,
						Id = targetable,
					},
				},
			}
				.CreateIfValid();

			yield return packet;
		}
	}
}
