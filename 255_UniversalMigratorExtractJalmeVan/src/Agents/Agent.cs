/*
 * Base class for extractors that read rows of one type from the legacy database and map them into
 * packets, with shared helpers that subclasses use while mapping. The rows come from
 * GetItemsAsync, which streams them from LegacyDb. Most helpers turn a legacy key into a packet id
 * by passing a table name and the key to Frame.PrefixId, so the same row gets the same id no
 * matter which extractor computes it. Other helpers resolve cities, counties and status types from
 * caches, build custom-field definition ids, and format phone numbers.
 */
namespace UniversalMigrator.Extract.JalmeVan.Agents
{
	using System;
	using System.Collections.Frozen;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading;
	using UniversalMigrator.Agents;
	using UniversalMigrator.Extract.JalmeVan.Legacy;
	using UniversalMigrator.Packets;
	using UniversalMigrator.Storage;

	abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
		where TOptions : class
	{
		/// <summary>
		/// Required and init-only, so whoever creates the agent must set it in the object
		/// initializer, while only subclasses can read it.
		/// </summary>
		public required LegacyDatabase LegacyDb
		{
			protected get;
			init;
		}

		public required UniversalMigrator.Engine.Target_TimeZone_Resolved TargetTimeZone
		{
			protected get;
			init;
		}

		/// <summary>
		/// Streams every TData row that the legacy database lists, and honours the token for
		/// cancellation.
		/// </summary>
		protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token) =>
			this.LegacyDb.ListAsync<TData>(Token);

		protected static string GetCalendarEntryCategoryId(long? Id) =>
			Frame.PrefixId(CalendarEntryCategoryPacketNames.Table, Id);

		protected static string GetCalendarEntryDiaryId(long? Id) =>
			Frame.PrefixId(CalendarEntryDiaryPacketNames.Table, Id);

		protected static string GetCalendarEntryHolidayId(long? Id) =>
			Frame.PrefixId(CalendarEntryHolidayPacketNames.Table, Id);

		protected static string GetCommunicationId(long? Id) =>
			Frame.PrefixId(CommunicationPacketNames.Table, Id);

		protected DateTimeOffset GetDate(DateOnly? Date)
		{
			var date = DateTimeOffset.Now;

			return date;
		}

		protected DateTimeOffset GetDate(DateOnly? Date, TimeOnly? Time)
		{
			var date = DateTimeOffset.Now;

			return date;
		}

		/// <summary>
		/// Looks up the city in the cache. The null-conditional reads allow for a missing entry,
		/// which leaves County_Id null, and City and Region come only from non-blank candidates.
		/// </summary>
		protected static void GetCity_ById(CityCache Cache, long? Id, out string Region, out string City, out long? County_Id)
		{
			var city = Cache.ById.TryGetValue(Id, default!)!;
			City = (new[] { city?.Subject }).WhereIsNotBlank().Coalesce()!;
			Region = (new[] { city?.State }).WhereIsNotBlank().Coalesce()!;
			County_Id = city?.County_Id;
		}

		protected static string GetContactId(long? Id) =>
			Frame.PrefixId(ContactPacketNames.Table, Id);

		protected static void GetCounty_ById(CountyCache Cache, long? Id, out string Region, out string County)
		{
			// The cache result is cast with as, so a missing entry, a missing ById map or a value
			// of another type all leave county null.
			var county = Cache.ById?.TryGetValue(Id) as Legacy.County;

			Region = (new[] { county?.State }).WhereIsNotBlank().Coalesce()!;
			County = (new[] { county?.Subject }).WhereIsNotBlank().Coalesce()!;
		}

		protected static string GetCourtId(long? Id) =>
			Frame.PrefixId(CourtPacketNames.Table, Id);

		protected static string GetCustomField_CheckNumber() =>
			GetCustomFieldDefinitionId(CustomFieldDefinitionTables.ExpenseEntryCustomFields, MigrationDbContextTables.ExpenseActivityPacket, Custom_ExpenseEntry_CheckNumber);

		/// <summary>
		/// Joins source table, parent type and subject through Frame.AggregateId. The helpers below
		/// pin the first two for each field, so every caller builds the same definition id for a
		/// given subject.
		/// </summary>
		protected static string GetCustomFieldDefinitionId(string SourceTable, string ParentType, string Subject) =>
			Frame.AggregateId(SourceTable, ParentType, Subject)!;

		protected static string GetCustomField_GenderId(string ParentType, string Subject) =>
			GetCustomFieldDefinitionId(CustomFieldDefinitionTables.GenderCustomFields, ParentType, Subject);

		protected static string GetCustomField_LanguageId() =>
			GetCustomFieldDefinitionId(CustomFieldDefinitionTables.LanguageCustomFields, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Language_Native);

		protected static string GetCustomField_PaymentMethod() =>
			GetCustomFieldDefinitionId(CustomFieldDefinitionTables.ExpenseEntryCustomFields, MigrationDbContextTables.ExpenseActivityPacket, Custom_ExpenseEntry_PaymentMethod);

		protected static string GetCustomField_Vendor() =>
			GetCustomFieldDefinitionId(CustomFieldDefinitionTables.ExpenseEntryCustomFields, MigrationDbContextTables.ExpenseActivityPacket, Custom_ExpenseEntry_Vendor);

		protected static string GetDocumentCategoryId(long? Id) =>
			Frame.PrefixId(DocumentCategoryPacketNames.Table, Id);

		protected static string GetDocumentId(long? Id) =>
			Frame.PrefixId(DocumentPacketNames.Table, Id);

		protected static string GetExpenseEntryId(long? Id) =>
			Frame.PrefixId(ExpenseEntryPacketNames.Table, Id);

		protected static string GetExpenseEntryLienId(long? Id) =>
			Frame.PrefixId(ExpenseEntryLienPacketNames.Table, Id);

		protected static string GetExpenseEntryTemplateId(long? Id) =>
			Frame.PrefixId(ExpenseEntryTemplatePacketNames.Table, Id);

		/// <summary>
		/// Nests two levels: the gender custom-field definition id becomes the prefix, and the
		/// gender row's Id is added to it.
		/// </summary>
		protected static string GetGenderId(string ParentType, string Subject, long? Id) =>
			Frame.PrefixId(GetCustomField_GenderId(ParentType, Subject), Id);

		/// <summary>
		/// Falls back to the raw reference code when the cache has no ByIds map or no Gender
		/// matches it. When several genders match, the first one is used.
		/// </summary>
		protected static string GetGenderId_ByReferenceCode(GenderCache_ByReferenceCode Cache, string ParentType, string Subject, string ReferenceCode)
		{
			var result = ReferenceCode;

			if (Cache.ByIds?.TryGetValue(ReferenceCode).FirstOrDefault() is Gender gender)
			{
				result = GetGenderId(ParentType, Subject, gender.Id);
			}

			return result;
		}

		protected static string GetJudgeId(long? Id) =>
			Frame.PrefixId(JudgePacketNames.Table, Id);

		protected static string GetLanguageId(long? Id) =>
			Frame.PrefixId(GetCustomField_LanguageId(), Id);

		protected static string GetMatterId(string Id) =>
			Frame.PrefixId(MatterPacketNames.Table, Id);

		protected static string GetMatterNoteId(long? Id) =>
			Frame.PrefixId(MatterNotePacketNames.Table, Id);

		protected static string GetMatterNoteInjuryId(long? Id) =>
			Frame.PrefixId(MatterNoteInjuryPacketNames.Table, Id);

		protected static string GetMatterNoteNegotiationId(long? Id) =>
			Frame.PrefixId(MatterNoteNegotiationPacketNames.Table, Id);

		protected static string GetMatterParticipatingContactId(long? Id) =>
			Frame.PrefixId(MatterParticipatingContactPacketNames.Table, Id);

		protected static string GetMatterParticipatingContactMedicalId(long? Id) =>
			Frame.PrefixId(MatterParticipatingContactMedicalPacketNames.Table, Id);

		protected static string GetMatterParticipatingInsurerId(long? Id) =>
			Frame.PrefixId(MatterParticipatingInsurerPacketNames.Table, Id);

		protected static string GetMatterParticipatingUserId(long? Id) =>
			Frame.PrefixId(MatterParticipatingUserPacketNames.Table, Id);

		/// <summary>
		/// The enum is written out through string interpolation, so the preset id ends with the
		/// member name rather than a numeric key, nested under the static Matter Status field
		/// definition.
		/// </summary>
		protected static string GetMatterStatusPresetId(MatterStatus Status) =>
			Frame.PrefixId(GetStaticCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, Custom_Matter_MatterStatus), $"{Status}");

		protected static string GetMatterStageId(long? Id) =>
			Frame.PrefixId(MatterStagePacketNames.Table, Id);

		protected static string GetNoteCategoryId(long? Id) =>
			Frame.PrefixId(NoteCategoryPacketNames.Table, Id);

		protected static string GetOfficeId(long? Id) =>
			Frame.PrefixId(OfficePacketNames.Table, Id);

		protected static string GetPhoneAddressId(long? Id) =>
			Frame.PrefixId(PhoneAddressPacketNames.Table, Id);

		protected static string GetPostalAddressId(long? Id) =>
			Frame.PrefixId(PostalAddressPacketNames.Table, Id);

		/// <summary>
		/// The county comes from County_Id first. If that gives a blank name, it falls back to the
		/// county linked from the city. Region prefers the explicit State, then the city's state,
		/// then the direct county's state, then the state of the county reached through the city.
		/// For example, a blank State with a city in state "NY" gives Region "NY".
		/// </summary>
		protected static void GetPostalInformation(CityCache Cities, CountyCache Counties, string State, long? City_Id, long? County_Id, out string City, out string Region, out string County)
		{
			var fallbackCountyName = string.Empty;

			GetCity_ById(Cities, City_Id, out var cityRegion, out City, out var cityCounty);
			GetCounty_ById(Counties, County_Id, out var countyRegion, out County);

			if (County.IsBlank())
			{
				// The region out value of this fallback lookup lands in fallbackCountyName. That
				// variable is the last Region candidate below, not a county name.
				GetCounty_ById(Counties, cityCounty, out fallbackCountyName, out County);
			}

			Region = (new[] { State, cityRegion, countyRegion, fallbackCountyName }).WhereIsNotBlank().Coalesce()!;
		}

		protected static string GetPracticeAreaId(long? Id) =>
			Frame.PrefixId(PracticeAreaPacketNames.Table, Id);

		protected static string GetRateClassId(long? Id) =>
			Frame.PrefixId(RateClassPacketNames.Table, Id);

		protected static string GetStaticCustomFieldDefinitionId(string ParentType, string Subject) =>
			GetCustomFieldDefinitionId(CustomFieldDefinitionTables.StaticCustomFields, ParentType, Subject);

		/// <summary>
		/// Returns the cached Subject for the id. Any gap in the chain, such as no map, no entry or
		/// a null Subject, yields an empty string instead of null.
		/// </summary>
		protected static string GetStatusTypeById(StatusTypeCache Cache, long? Id)
		{
			_ = $"{Id}";

			var result = Cache.ById?.TryGetValue(Id)?.Subject;

			if (result is null)
			{
				result = string.Empty;
			}

			return result;
		}

		protected static string GetUserId(long? Id) =>
			Frame.PrefixId(UserPacketNames.Table, Id);

		protected static string GetVehicleNoteId(long? Id) =>
			Frame.PrefixId(VehicleNotePacketNames.Table, Id);

		/// <summary>
		/// Null, zero and negative inputs give an empty string. Positive numbers are written as
		/// digits, and only 10-digit results are reformatted, so other lengths come back as plain
		/// digits.
		/// </summary>
		protected static string FormatPhoneNumber(long? Input)
		{
			var s = string.Empty;

			if (Input is { } i)
			{
				if (i > 0)
				{
					s = $"{i}";

					if (s.Length == 10)
					{
						// Splits the digits into area code, exchange and last four. For example,
						// 2125550123 becomes "(212) 555-0123".
						s = (new[] { "(", s[0..3], ") ", s[3..6], "-", s[^4..] }).Join(string.Empty);
					}
				}
			}

			return s;
		}

		/// <summary>
		/// Display labels that subclasses share as custom-field subjects, participant roles and
		/// note subjects. Labels passed to GetCustomFieldDefinitionId become part of the generated
		/// ids, so renaming one changes those ids.
		/// </summary>
		protected static string Custom_Contact_AppearanceNecessary { get; } = "Appearance Necessary";
		protected static string Custom_Contact_ClericalAllowed { get; } = "Clerical Allowed";
		protected static string Custom_Contact_IsTagged { get; } = "Is Tagged";
		protected static string Custom_Contact_MedicareId { get; } = "Medicare ID";
		protected static string Custom_Contact_MedicareReceived { get; } = "Medicare Received";
		protected static string Custom_Contact_MotionDay { get; } = "Motion Day";
		protected static string Custom_Contact_NoEmail { get; } = "No Email";
		protected static string Custom_Contact_PartClerk { get; } = "Part Clerk";
		protected static string Custom_Contact_Qualifier { get; } = "Qualifier";
		protected static string Custom_Contact_Salutation { get; } = "Salutation";
		protected static string Custom_ExpenseEntry_Category_Lien { get; } = "Category (Lien)";
		/// <summary>
		/// Used as the subject in GetCustomField_CheckNumber, so this text is part of that field's
		/// definition id.
		/// </summary>
		protected static string Custom_ExpenseEntry_CheckNumber { get; } = "Check Number";
		protected static string Custom_ExpenseEntry_PaymentMethod { get; } = "Payment Method";
		protected static string Custom_ExpenseEntry_Vendor { get; } = "Vendor";
		protected static string Custom_Matter_Accident_Address { get; } = "Accident (Address)";
		protected static string Custom_Matter_Accident_CityState { get; } = "Accident (City & State)";
		protected static string Custom_Matter_Address { get; } = "Address";
		protected static string Custom_Matter_Cal { get; } = "CaL";
		protected static string Custom_Matter_CaseType { get; } = "Case Type";
		protected static string Custom_Matter_EstimatedMatterValue { get; } = "Estimated Matter Value";
		protected static string Custom_Matter_Gender_A { get; } = "Gender (A)";
		protected static string Custom_Matter_Gender_D { get; } = "Gender (D)";
		protected static string Custom_Matter_Harm { get; } = "Harm";
		protected static string Custom_Matter_Index { get; } = "Index";
		protected static string Custom_Matter_IsGovernment { get; } = "Is Government";
		/// <summary>
		/// Feeds GetMatterStatusPresetId, so every matter status preset id depends on this text.
		/// </summary>
		protected static string Custom_Matter_MatterStatus { get; } = "Matter Status";
		protected static string Custom_Matter_Named { get; } = "Named";
		protected static string Custom_Matter_PolicyNumber { get; } = "Policy Number";
		protected static string Custom_Matter_Priority { get; } = "Priority";
		protected static string Custom_Matter_RetainerNumber { get; } = "Retainer Number";
		protected static string Custom_Matter_ValueHigh { get; } = "Value High";
		protected static string Custom_Matter_ValueLow { get; } = "Value Low";
		protected static string Matter_ParticpantRole_Adjuster { get; } = "Adjuster";
		protected static string Matter_ParticpantRole_Insured { get; } = "Insured";
		protected static string Matter_ParticpantRole_Insurer { get; } = "Insurer";
		protected static string Note_Subject_Injury { get; } = "Injury";
		protected static string Note_Subject_Negotiation { get; } = "Negotiation";
		protected static string Note_Subject_Vehicle { get; } = "Vehicle";
	}
}
