/*
 * Produces a fixed set of reference records built from constants and helper methods rather than
 * read from input: rate classes, contact custom-field definitions, a court-holiday calendar
 * category and one general-ledger category per transaction type. GetItemsAsync builds each record
 * as a Frame, fills in its Original and finalizes it with Create, and the include settings given
 * at construction decide which groups appear. ConvertItemAsync hands every item back unchanged.
 * Because GetItemsAsync is an iterator, nothing is built until the items are enumerated, and the
 * groups always come out in this order: rate classes, custom fields, calendar category, then
 * ledger categories.
 */
namespace UniversalMigrator.Extract.Galvinor.Agents
{
	using System.Collections.Generic;
	using System.Threading;

	using UniversalMigrator.Agents;
	using UniversalMigrator.Extract.Galvinor.Legacy;
	using UniversalMigrator.Storage;

	internal class StaticDataAgent : Agent<object, Include_Any>
	{
		/// <summary>
		/// Each setting is required and init-only, so it must be given when the agent is created,
		/// and only this class and its subclasses can read it. The rate class, calendar category
		/// and ledger category settings are tested through FlagOptions.IsEnabled, while the two
		/// custom-field settings are asked whether they include a parent table.
		/// </summary>
		public required Include_RateClass Include_RateClass { protected get; init; }
		public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
		public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
		public required Include_CalendarEntryCategory Include_CalendarEntryCategory { protected get; init; }
		public required Include_GlCategory Include_GlCategory { protected get; init; }

		protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input,
			QueryExtractorInputContext InputContext)
		{
			// Passes each item through as is, one output per input, so the frames built in
			// GetItemsAsync reach the output unchanged.
			yield return Input;

		}

		protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
		{
			if (FlagOptions.IsEnabled(Include_RateClass, false))
			{
				// Both bounds are inclusive, so bounds of 1 and 3 would yield three packets with
				// DisplayOrder 1, 2 and 3, each with an Id and Subject derived from the same
				// number; if the minimum exceeds the maximum, nothing is emitted.
				for (var rateClass = RateClassMin; rateClass <= RateClassMax; ++rateClass)
				{
					{
						// Original = { ... } is a nested initializer, so it sets fields on the
						// Original object the Frame already holds rather than replacing it, and
						// Create runs only after those fields are set.
						yield return new Frame<RateClassPacket>
						{
							Original =
								{
									Id = GetRateClassId(rateClass),
									DisplayOrder = rateClass,
									Subject = RateClassPackets.IndexSubject(rateClass),
								},
						}.Create();
					}
				}
			}

			(string Parent, string Subject, string Kind)[] customFields =
			[
				(MigrationDbContextTables.ContactPacket, Custom_Contact_ContactPerson, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_AltId, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_BillThreshold_BillAfterDays, CustomFieldDefinitionPacketKind.Number),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_BillingInterval, CustomFieldDefinitionPacketKind.Number),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_CaseRate, CustomFieldDefinitionPacketKind.Number),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_CeilingOnFees, CustomFieldDefinitionPacketKind.Number),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_DiscountOnFees, CustomFieldDefinitionPacketKind.Number),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_FeeArrangement_Unknown, CustomFieldDefinitionPacketKind.Number),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_InstallmentPaymentAmount, CustomFieldDefinitionPacketKind.Money),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_MinimumRetainerBalance, CustomFieldDefinitionPacketKind.Money),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_PromptPaymentDays, CustomFieldDefinitionPacketKind.Number),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_PromptPaymentDiscountPercent, CustomFieldDefinitionPacketKind.Number),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_RateOrAmount, CustomFieldDefinitionPacketKind.Number),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_ReplenishmentAmount, CustomFieldDefinitionPacketKind.Money),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_TaxCeiling, CustomFieldDefinitionPacketKind.Money),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_Threshold_Amount, CustomFieldDefinitionPacketKind.Money),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_RateSchedule, CustomFieldDefinitionPacketKind.Number),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_ThresholdDays, CustomFieldDefinitionPacketKind.Number),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_NextBillDate, CustomFieldDefinitionPacketKind.Date),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_Type, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_IsFlagged, CustomFieldDefinitionPacketKind.CheckBox),
				(MigrationDbContextTables.ContactPacket, Custom_Contact_Amount, CustomFieldDefinitionPacketKind.Money),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldDefinitionPacketKind.Date),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.ReferredBy_Name, CustomFieldDefinitionPacketKind.TextLine)
			];
			// Every entry names the contact table as its parent, and a definition is emitted when
			// either the matter setting or the contact setting includes that parent, so enabling
			// one of them is enough.
			foreach ((string Parent, string Subject, string Kind) in customFields)
			{

				string staticClientCustomFieldDefinitionId =
						GetStaticCustomFieldDefinitionId(Parent, Subject);
				if (Include_MatterCustomFieldDefinition.Includes_Parent(Parent) ||
				    Include_ContactCustomFieldDefinition.Includes_Parent(Parent))
				{
					{
						yield return new Frame<CustomFieldDefinitionPacket>
						{
							Original =
							{
								Id = staticClientCustomFieldDefinitionId,
								Kind = Kind,
								Subject = Subject,
								Parent = { Type = Parent },
							},
						}.Create();
					}
				}
			}
			// At most one calendar category is produced, and its Id and ReferenceCode are both the
			// court-holiday constant.
			if (FlagOptions.IsEnabled(Include_CalendarEntryCategory, false))
			{
				yield return new Frame<CalendarEntryCategoryPacket>
				{
					Original =
					{
						Id = CalendarCategory_CourtHoliday,
						ReferenceCode = CalendarCategory_CourtHoliday,
					},
				}.Create();
			}
			if (FlagOptions.IsEnabled(Include_GlCategory, false))
			{
				// One ledger category is built per TransactionType value, in the order
				// Enum.GetValues returns them; Id and ReferenceCode share the value from
				// GetGlCategoryId, and Description comes from TransactionTypes.
				foreach (var tt in System.Enum.GetValues<TransactionType>())
				{
					var GlCategoryId = GetGlCategoryId(tt);
					yield return new Frame<GlCategoryPacket>
					{
						Original =
						{
							Id = GlCategoryId,
							ReferenceCode = GlCategoryId,
							Description = TransactionTypes.GetDescription(tt),
						},
					}.Create();

				}
			}
		}
	}
}
