/*
 * Converts each legacy person into as many as three packets, and each one has its own include
 * option. The first is an individual contact, the second is a nickname custom-field value attached
 * to that contact, and the third links the contact to its legacy category. All three use the same
 * derived person id.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TelteFen.Legacy;
using UniversalMigrator.Storage;
using System;

namespace UniversalMigrator.Extract.TelteFen.Agents
{
	internal class PersonAgent
		: Agent<
			Legacy.Person, Include_Any
		>
	{
		public required Include_Contact Include_Contact { protected get; init; }
		public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
		public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }

		protected async override IAsyncEnumerable<object> ConvertItemAsync(Person Input, QueryExtractorInputContext InputContext)
		{
			string Id = GetPersonId(Input.Id);
			// The contact table name serves as the parent type of the nickname value and as the
			// participant type of the category link.
			string type = MigrationDbContextTables.ContactPacket;
			if (Include_Contact.IsEnabled())
			{
				yield return new Frame<ContactPacket>()
				{
					Original =
					{
						Id = Id,
						Kind = ContactPacketKind.Individual,
						Prefix = Input.Prefix,
						FirstName = Input.FirstName,
						MiddleName = Input.MiddleName,
						LastName = Input.LastName,
						Suffix = Input.Suffix,
					}
				}.WithMeta(Input, TargetTimeZone)
					.Create();
			};
			if (Include_ContactCustomFieldValue.IsEnabled())
			{
				// Every person's nickname refers to one shared definition id, built from the
				// contact table and the nickname field name. Adding the person id gives each
				// person a distinct nickname value id.
				string customFieldDefinitionId = Frame.AggregateId(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Name_Nickname);
				yield return new Frame<CustomFieldValuePacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(customFieldDefinitionId, Id),
						Value = Input.NickName,
						Parent = PolymorphicIds.From(Id, type),
						CustomFieldDefinition =
						{
							Id = customFieldDefinitionId,
						}
					}
				}
					.WithMeta(Input, TargetTimeZone)
					.CreateIfValid()!;
			}
			if (Include_ContactCategoryParticipatingContact.IsEnabled())
			{
				// The legacy category key in string form becomes the category id. Combining it
				// with the person id gives one link id per person and category pair.
				string ContactCategoryId = $"{Input.Category_Id}";
				yield return new Frame<ContactCategoryParticipatingEntityPacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(Id, ContactCategoryId),
						ContactCategory =
						{
							Id = ContactCategoryId,
						},
						Participant =
						{
							Type = type,
							Id = Id,
						}
					}

				}
					.WithMeta(Input, TargetTimeZone)
					.CreateIfValid()!;
			}
		}
	}
}
