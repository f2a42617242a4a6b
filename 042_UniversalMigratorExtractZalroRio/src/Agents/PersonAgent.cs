/*
 * Turns one legacy Person row into contact-related packets for the migration: a category
 * membership, two notes and twenty custom field values. Each group is produced only when its own
 * include switch is enabled. Every packet is built inside a Frame and passed through CreateIfValid
 * before it is yielded, so consumers receive one stream that can mix all three packet kinds, up to
 * twenty-three items per person.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.ZalroRio.Legacy;

using UniversalMigrator.Extract.ZalroRio;
using UniversalMigrator.Extract;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.ZalroRio.Agents
{
	class PersonAgent : Agent<Person, Include_Any>
	{

		/// <summary>
		/// The three include switches are set once at construction and read on every item, so each
		/// output group can be turned on or off on its own.
		/// </summary>
		public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }

        public required Include_ContactNote Include_ContactNote { protected get; init; }

        public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(Person Input, QueryExtractorInputContext InputContext)
		{
			// The key is turned into a string once and reused as the base of every id below; an Id
			// of 42 gives "42".
			var Id = $"{Input.Id}";

			// Contact serves as both the participant type and an id part, so memberships, notes
			// and custom values all point back to the same contact.
			string Contact = MigrationDbContextTables.ContactPacket;

            if (Include_ContactCategoryParticipatingContact.IsEnabled())
			{
				// The membership id joins the person id with its CategoryId, so each person gives
				// one membership, naming the category and the contact as participant.
				var Categorisation = new Frame<ContactCategoryParticipatingEntityPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(Id, Input.CategoryId),
						ContactCategory = { Id = Input.CategoryId },
						Participant =
						{
							Type = Contact,
							Id = Id
						}
					}
				}.CreateIfValid();

				yield return Categorisation;
			}

			if (Include_ContactNote.IsEnabled())
			{
				// The two legacy note columns become separate notes. The line number, 1 or 2, is
				// both the display order and the part that keeps the two note ids apart.
				var Notes = new[]
				{
					(LineNumber: 1, Description: Input.Note_1),
					(LineNumber: 2, Description: Input.Note_2),
				};

				foreach (var (LineNumber, Description) in Notes)
				{
					var Note = new Frame<NotePacket>
					{
						Original =
						{
							Id = Frame.AggregateId(Id, Contact, $"{LineNumber}"),
							DisplayOrder = LineNumber,
							Description = TextMember.FromText(Description),
							Parent = PolymorphicIds.From(Id, Contact),
						},
					}
					.CreateIfValid();

					yield return Note;
				}
			}

			if (Include_ContactCustomFieldValue.IsEnabled())
			{
				// Each pair names a custom field and the value to store. The birth date and the
				// four amounts go through CustomFieldValuePacket.StringValue, and the native
				// language value is an id prefixed with that field's definition id.
				var CustomFieldValues = new[]
				{
					(CustomFieldDefinitionPacketNames.Occupation, Input.CustomContact_Occupation),
					(CustomFieldDefinitionPacketNames.Nationality, Input.CustomContact_Nationality),
					(CustomFieldDefinitionPacketNames.Birth_Place, Input.CustomContact_Birth_Place),
					(CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldValuePacket.StringValue(Input.BirthDate)),
					(CustomFieldDefinitionPacketNames.Referral_Source, Input.CustomContact_ReferralSource),
					(CustomFieldDefinitionPacketNames.Language_Native, Frame.PrefixId(Frame.AggregateId(Contact, CustomFieldDefinitionPacketNames.Language_Native), Input.CustomContact_Language_Id)),
					(Custom_Contact_Salutation, Input.Custom_Contact_Salutation),
					(Custom_Contact_Title_1, Input.Custom_Contact_Title_1),
					(Custom_Contact_Title_2, Input.Custom_Contact_Title_2),
					(Custom_Contact_Title_3, Input.Custom_Contact_Title_3),
					(Custom_Contact_Area_1, Input.Custom_Contact_Area_1),
					(Custom_Contact_Area_2, Input.Custom_Contact_Area_2),
					(Custom_Contact_Area_3, Input.Custom_Contact_Area_3),
					(CustomContact_Recovery_1, Input.CustomContact_Recovery_1),
					(CustomContact_Recovery_2, Input.CustomContact_Recovery_2),
					(CustomContact_Recovery_3, Input.CustomContact_Recovery_3),
					(CustomContact_MinimumAmount, CustomFieldValuePacket.StringValue(Input.CustomContact_MinimumAmount)),
					(CustomContact_MaximumAmount, CustomFieldValuePacket.StringValue(Input.CustomContact_MaximumAmount)),
					(CustomContact_Quote, CustomFieldValuePacket.StringValue(Input.CustomContact_Quote)),
					(CustomContact_InterestRate, CustomFieldValuePacket.StringValue(Input.CustomContact_InterestRate)),
				};

				foreach (var (CustomField, CustomFieldValue) in CustomFieldValues)
				{
					// The definition id is built from the Contact type and the field name, the
					// same key that the Language_Native value is prefixed with.
					var CustomFieldDefinition = Frame.AggregateId(Contact, CustomField);

					// The value id joins type, field and person id, so the same field on different
					// people gets separate ids, and Parent ties each value to its contact.
					var Value = new Frame<CustomFieldValuePacket>
					{
						Original =
						{
							Id = Frame.AggregateId(Contact, CustomField, Id),
							Value = CustomFieldValue,
							Parent = PolymorphicIds.From(Id, Contact),
							CustomFieldDefinition = { Id = CustomFieldDefinition }
						}
					}
					.CreateIfValid();

					yield return Value;
				}
			}
		}
	}
}
