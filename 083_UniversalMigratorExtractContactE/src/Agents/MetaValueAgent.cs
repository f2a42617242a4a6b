/*
 * Turns grouped legacy meta values into migration packets. GetItemsAsync streams each group from
 * the cache, keyed by contact id, meta group and table id. ConvertItemAsync maps the group to a
 * packet name and yields a frame for each Include_ gate whose Includes_Packet accepts that name.
 * Postal, phone, email and web groups give one packet per group, built from its sub-fields. Custom
 * field and category groups give one packet per meta value. The table's subject, read from
 * MetaTableCache, sets the packet subject, location and phone kind.
 */
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ContactEase.Legacy;
using UniversalMigrator.Storage;
using System.Threading;
using System.Collections.Generic;
using System;

namespace UniversalMigrator.Extract.ContactEase.Agents
{
	internal class MetaValueAgent
		: Agent<IGrouping<(double contactId, MetaGroup group, long tableId), MetaValue>, Include_Any>
	{
		/// <summary>
		/// Each Include_ property gates one packet type, and each is checked against the same
		/// packet name derived from the group.
		/// </summary>
		public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
		public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
		public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
		public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
		public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
		public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
		/// <summary>
		/// Supplies the groups to convert through ByIds.
		/// </summary>
		public required MetaValueCache_ByContactId_ByMetaGroup_ByMetaTableId Cache { protected get; init; }
		public required MetaTableCache MetaTableCache { protected get; init; }

		protected override async IAsyncEnumerable<object> ConvertItemAsync
		(IGrouping<(double contactId, MetaGroup group, long tableId), MetaValue> Group, QueryExtractorInputContext InputContext)
		{
			(var contactId, var group, var tableId) = Group.Key;
			// The id comes from the contact, the table and the default subfield, so the packets
			// built once per group share one id. The per-value packets further down use each
			// value's own id instead.
			var metaValueId = GetMetaValueId(contactId, tableId, SubField.Default);

			// Any MetaGroup not listed gives an empty name, which is still passed to every
			// Includes_Packet check below.
			var agentPacketName
				= group switch
				{
					 MetaGroup.PostalAddress => MigrationDbContextTables.PostalAddressPacket,
					 MetaGroup.PhoneNumber => MigrationDbContextTables.PhoneAddressPacket,
					 MetaGroup.EmailAddress => MigrationDbContextTables.EmailAddressPacket,
					 MetaGroup.Website => MigrationDbContextTables.WebAddressPacket,
					 MetaGroup.CustomField => MigrationDbContextTables.CustomFieldValuePacket,
					 MetaGroup.ContactCategory => MigrationDbContextTables.ContactCategoryParticipatingEntityPacket,
					 _ => string.Empty
				};

			// The owning contact is referenced by id together with the contact packet name, so
			// Parent can point to it as a polymorphic reference.
			var contactIdAsId = GetContactId(contactId);
			var contactIdAsType = MigrationDbContextTables.ContactPacket;

			// A lookup returns an empty sequence for a subfield with no values rather than
			// throwing, so every field read below can index it directly.
			var collectionFields
				= Group.ToLookup(x => x.SubfieldId, x => x.Value);

			var subject
				= GetMetaTableSubject(tableId, Cache: MetaTableCache);

			// Address location is parsed from the table subject, not from any value in the group.
			var addressPacketLocation
				= AddressPacketLocations.Parse(subject);

			if (Include_ContactPostalAddress.Includes_Packet(agentPacketName))
			{
				// Blank values are dropped before Coalesce. The street is wrapped in a one-element
				// collection because WithStreets takes a collection.
				yield return new Frame<PostalAddressPacket>
				{
					Original =
					{
						Id = metaValueId,
						Subject = subject,
						Location = addressPacketLocation,

						City = collectionFields[SubField.Address_City].WhereIsNotBlank().Coalesce(),
						Region = collectionFields[SubField.Address_Region].WhereIsNotBlank().Coalesce(),
						PostalCode = collectionFields[SubField.Address_PostalCode].WhereIsNotBlank().Coalesce(),
						Country = collectionFields[SubField.Address_Country].WhereIsNotBlank().Coalesce(),
						Parent = PolymorphicIds.From(contactIdAsId, contactIdAsType),
					}
				}.WithStreets([collectionFields[SubField.Address_Street].WhereIsNotBlank().Coalesce()]).Create();
			}

			if (Include_ContactPhoneNumber.Includes_Packet(agentPacketName))
			{
				// The phone kind is parsed from the table subject. The number itself is stored
				// under the default subfield.
				yield return new Frame<PhoneAddressPacket>
				{
					Original =
					{
						Id = metaValueId,
						Kind = PhoneAddressPacketKinds.Parse(subject),
						Subject = subject,
						Location = addressPacketLocation,
						PhoneNumber = collectionFields[SubField.Default].WhereIsNotBlank().Coalesce(),
						Extension = collectionFields[SubField.Phone_Extension].WhereIsNotBlank().Coalesce(),
						Parent = PolymorphicIds.From(contactIdAsId, contactIdAsType),
					}
				}.Create();
			}

			if (Include_ContactEmailAddress.Includes_Packet(agentPacketName))
			{
				yield return new Frame<EmailAddressPacket>
				{
					Original =
					{
						Id = metaValueId,
						Subject = subject,
						Location = addressPacketLocation,
						Value = collectionFields[SubField.Default].WhereIsNotBlank().Coalesce(),
						Parent = PolymorphicIds.From(contactIdAsId, contactIdAsType),
					}
				}.Create();
			}

			if (Include_ContactWebAddress.Includes_Packet(agentPacketName))
			{
				yield return new Frame<WebAddressPacket>
				{
					Original =
					{
						Id = metaValueId,
						Subject = subject,
						Location = addressPacketLocation,
						Value = collectionFields[SubField.Default].WhereIsNotBlank().Coalesce(),
						Parent = PolymorphicIds.From(contactIdAsId, contactIdAsType),
					}
				}.Create();
			}

			if (Include_ContactCustomFieldValue.Includes_Packet(agentPacketName))
			{
				// One packet is yielded per meta value, whatever its subfield, and its Value is
				// passed through without blank filtering.
				foreach (var obj in Group)
				{
					yield return new Frame<CustomFieldValuePacket>
					{
						Original =
						{
							Id = GetMetaValueId(obj.Id),
							Value = obj.Value,
							Parent = PolymorphicIds.From(contactIdAsId, contactIdAsType),
							CustomFieldDefinition =
								{
									Id = GetMetaTableId(tableId)
								}
						}
					}.Create();
				}
			}

			if (Include_ContactCategoryParticipatingContact.Includes_Packet(agentPacketName))
			{
				foreach (var obj in Group)
				{
					// Category membership links the category, identified by the table id, to the
					// contact as its participant.
					yield return new Frame<ContactCategoryParticipatingEntityPacket>
					{
						Original =
						{
							Id = GetMetaValueId(obj.Id),
							ContactCategory =
								{
									Id = GetMetaTableId(tableId)
								},
							Participant =
								{
									Type = MigrationDbContextTables.ContactPacket,
									Id = GetContactId(contactId)
								}
						}
					}.Create();
				}
			}
		}

		/// <summary>
		/// Groups come ready-made from the cache, so no grouping takes place here.
		/// </summary>
		protected override IAsyncEnumerable<IGrouping<(double contactId, MetaGroup group, long tableId), MetaValue>> GetItemsAsync(CancellationToken Token)
			=> Cache.ByIds.ToAsyncEnumerable();
	}
}
