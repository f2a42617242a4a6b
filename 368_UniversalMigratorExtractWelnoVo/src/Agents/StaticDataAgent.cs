/*
 * Produces a fixed set of reference records for the migration: custom field definitions for
 * calendar entries, contacts and matters, one contact category, two practice areas and ten fee
 * activity templates. GetItemsAsync builds each record as a Frame of the matching packet type and
 * yields it only when the relevant include setting allows it, so what comes out depends entirely
 * on the six include objects set at construction. ConvertItemAsync hands each input back
 * unchanged. No source data is read.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.WelnoVo.Agents
{
	internal class StaticDataAgent : Agent<object, Include_Any>
	{
		/// <summary>
		/// Like the other include settings here, this is required and init-only, so it must be
		/// assigned in the object initializer that creates the agent, and only this class and
		/// subclasses can read it.
		/// </summary>
		public required Include_CalendarEntryCustomFieldDefinition Include_CalendarEntryCustomFieldDefinition
		{
			protected get;
			init;
		}

		public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition
		{
			protected get;
			init;
		}

		public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition
		{
			protected get;
			init;
		}

		public required Include_ContactCategory Include_ContactCategory
		{
			protected get;
			init;
		}

		public required Include_PracticeArea Include_PracticeArea
		{
			protected get;
			init;
		}

		public required Include_FeeActivityTemplate Include_FeeActivityTemplate
		{
			protected get;
			init;
		}

		/// <summary>
		/// Pass-through: each input is yielded exactly once and unchanged, and InputContext is
		/// ignored. The method is async only to fit the iterator signature and awaits nothing.
		/// </summary>
		protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
		{
			yield return Input;
		}

		protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
		{
			// Each tuple is (parent table, field name, kind). For Court and Referral_Source the
			// kind is the contact table name rather than a CustomFieldDefinitionPacketKind value.
			foreach ((string Type, string Subject, string Kind) in new[]
			{
#pragma warning disable format
				(MigrationDbContextTables.CalendarEntryPacket, CustomFieldDefinitionPacketNames.Court, MigrationDbContextTables.ContactPacket),

				(MigrationDbContextTables.ContactPacket, Custom_Contact_OptOut, CustomFieldDefinitionPacketKind.CheckBox),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_DateOfN, CustomFieldDefinitionPacketKind.Date),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_LicenseNumber1, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_Salutation, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_LicenseNumber2, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_Court_Code, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_Court_Department, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldDefinitionPacketKind.Date),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Death_Date, CustomFieldDefinitionPacketKind.Date),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.SocialSecurityNumber, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.DriversLicense_Number, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Language_Native, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Name_Nickname, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Clerk_Name, CustomFieldDefinitionPacketKind.TextLine),

				(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.File_Number, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.MatterPacket, Custom_Matter_BeginDate, CustomFieldDefinitionPacketKind.Date),
				(MigrationDbContextTables.MatterPacket, Custom_Matter_CurrentDate, CustomFieldDefinitionPacketKind.Date),
				(MigrationDbContextTables.MatterPacket, Custom_Matter_JmtDate, CustomFieldDefinitionPacketKind.Date),
				(MigrationDbContextTables.MatterPacket, Custom_Matter_BankruptcyStatus, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.MatterPacket, Custom_Matter_BankruptcyLocation, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Court_Name, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.MatterPacket, Custom_Matter_Division, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.MatterPacket, Custom_Matter_District, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.MatterPacket, Custom_Matter_BankruptcyHearingDate, CustomFieldDefinitionPacketKind.Date),
				(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Court, MigrationDbContextTables.ContactPacket),
				(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Referral_Source, MigrationDbContextTables.ContactPacket),
#pragma warning restore format
			})
			{
				// A definition is emitted when any of the three custom-field include settings
				// accepts its parent table, not only the one named for that table. For example, a
				// ContactPacket row is also tested against the matter and calendar settings.
				if (Include_ContactCustomFieldDefinition.Includes_Parent(Type) || Include_MatterCustomFieldDefinition.Includes_Parent(Type) || Include_CalendarEntryCustomFieldDefinition.Includes_Parent(Type))
				{
					// The id is built from both the parent table and the name, because one name
					// can sit under several parents: CustomFieldDefinitionPacketNames.Court is
					// listed for both CalendarEntryPacket and MatterPacket.
					string Id = GetStaticCustomFieldIdId(Type, Subject);

					// Original and its Parent are filled through nested object initializers. These
					// set properties on instances the Frame already holds rather than creating new
					// ones, and Create() then produces the yielded item.
					yield return new Frame<CustomFieldDefinitionPacket>
					{
						Original =
						{
							Id = Id,
							Kind = Kind,
							Subject = Subject,
							Parent =
							{
								Type = Type,
							},
						},
					}.Create();
				}
			}

			// The three remaining groups are each gated by IsEnabled(false). Within a group every
			// record uses its name as both Id and Subject, so ids come straight from the listed
			// constants.
			if (Include_ContactCategory.IsEnabled(false))
			{
				foreach (string Subject in new[]
				{
					ContactCategoryPacketNames.Court,
				})
				{
					yield return new Frame<ContactCategoryPacket>
					{
						Original =
						{
							Id = Subject,
							Subject = Subject,
						},
					}.Create();
				}
			}

			if (Include_PracticeArea.IsEnabled(false))
			{
				foreach (string Subject in new[]
				{
					PracticeArea_DebtCollection,
					PracticeArea_Bankruptcy,
				})
				{
					yield return new Frame<PracticeAreaPacket>
					{
						Original =
						{
							Id = Subject,
							Subject = Subject,
						},
					}.Create();
				}
			}

			// Ten templates: principal, interest, fees, costs and other, each in a filling and a
			// judgment variant, yielded in the order listed.
			if (Include_FeeActivityTemplate.IsEnabled(false))
			{
				foreach (string Subject in new[]
				{
					FeeFillingPrincipal,
					FeeFillingInterest,
					FeeFillingFees,
					FeeFillingCosts,
					FeeFillingOther,
					FeeJudgmentPrincipal,
					FeeJudgmentInterest,
					FeeJudgmentFees,
					FeeJudgmentCosts,
					FeeJudgmentOther,
				})
				{
					yield return new Frame<FeeActivityTemplatePacket>
					{
						Original =
						{
							Id = Subject,
							Subject = Subject,
						},
					}.Create();
				}
			}
		}
	}
}
