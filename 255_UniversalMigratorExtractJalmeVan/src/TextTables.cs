// The text of these tables is not in this repository: the queries, column names, id prefixes and
// display texts of the JalmeVan reader. Each constant gives its own name.
namespace UniversalMigrator.Extract.JalmeVan.Objects
{
	/// <summary>
	/// The queries and column names of the rows that read through this table.
	/// </summary>
	internal static class Resources
	{
		public const string Data_Legacy_PhoneAddress_Columns_Contact_Id = nameof(Data_Legacy_PhoneAddress_Columns_Contact_Id);
		public const string Data_Legacy_PhoneAddress_Columns_Extension = nameof(Data_Legacy_PhoneAddress_Columns_Extension);
		public const string Data_Legacy_PhoneAddress_Columns_Id = nameof(Data_Legacy_PhoneAddress_Columns_Id);
		public const string Data_Legacy_PhoneAddress_Columns_IsPrimary = nameof(Data_Legacy_PhoneAddress_Columns_IsPrimary);
		public const string Data_Legacy_PhoneAddress_Columns_Name = nameof(Data_Legacy_PhoneAddress_Columns_Name);
		public const string Data_Legacy_PhoneAddress_Columns_Note = nameof(Data_Legacy_PhoneAddress_Columns_Note);
		public const string Data_Legacy_PhoneAddress_Columns_Type_Id = nameof(Data_Legacy_PhoneAddress_Columns_Type_Id);
		public const string Data_Legacy_PhoneAddress_Columns_Updated_At = nameof(Data_Legacy_PhoneAddress_Columns_Updated_At);
		public const string Data_Legacy_PhoneAddress_Columns_ValueType = nameof(Data_Legacy_PhoneAddress_Columns_ValueType);
		public const string Data_Legacy_PhoneAddress_Columns_Value_Number = nameof(Data_Legacy_PhoneAddress_Columns_Value_Number);
		public const string Data_Legacy_PhoneAddress_Columns_Value_String = nameof(Data_Legacy_PhoneAddress_Columns_Value_String);
		public const string Data_Legacy_PhoneAddress_ListAll = nameof(Data_Legacy_PhoneAddress_ListAll);
		public const string Data_Legacy_PhoneType_Columns_IsDeleted = nameof(Data_Legacy_PhoneType_Columns_IsDeleted);
		public const string Data_Legacy_PhoneType_Columns_Subject = nameof(Data_Legacy_PhoneType_Columns_Subject);
		public const string Data_Legacy_PhoneType_ListAll = nameof(Data_Legacy_PhoneType_ListAll);
		public const string Data_Legacy_PostalAddress_Columns_City_Id = nameof(Data_Legacy_PostalAddress_Columns_City_Id);
		public const string Data_Legacy_PostalAddress_Columns_Contact_Id = nameof(Data_Legacy_PostalAddress_Columns_Contact_Id);
		public const string Data_Legacy_PostalAddress_Columns_County_Id = nameof(Data_Legacy_PostalAddress_Columns_County_Id);
		public const string Data_Legacy_PostalAddress_Columns_Id = nameof(Data_Legacy_PostalAddress_Columns_Id);
		public const string Data_Legacy_PostalAddress_Columns_Note = nameof(Data_Legacy_PostalAddress_Columns_Note);
		public const string Data_Legacy_PostalAddress_Columns_PostalCode = nameof(Data_Legacy_PostalAddress_Columns_PostalCode);
		public const string Data_Legacy_PostalAddress_Columns_State = nameof(Data_Legacy_PostalAddress_Columns_State);
		public const string Data_Legacy_PostalAddress_Columns_Street_1 = nameof(Data_Legacy_PostalAddress_Columns_Street_1);
		public const string Data_Legacy_PostalAddress_Columns_Street_2 = nameof(Data_Legacy_PostalAddress_Columns_Street_2);
		public const string Data_Legacy_PostalAddress_ListAll = nameof(Data_Legacy_PostalAddress_ListAll);
		public const string Data_Legacy_PracticeArea_Columns_Id = nameof(Data_Legacy_PracticeArea_Columns_Id);
		public const string Data_Legacy_PracticeArea_Columns_IsDeleted = nameof(Data_Legacy_PracticeArea_Columns_IsDeleted);
		public const string Data_Legacy_PracticeArea_Columns_Subject = nameof(Data_Legacy_PracticeArea_Columns_Subject);
		public const string Data_Legacy_PracticeArea_ListAll = nameof(Data_Legacy_PracticeArea_ListAll);
	}
}

namespace UniversalMigrator.Extract.JalmeVan.Legacy
{
	/// <summary>
	/// The column names of the city and communication rows.
	/// </summary>
	internal static class Strings
	{
		public const string CityCounty_Id = nameof(CityCounty_Id);
		public const string CityId = nameof(CityId);
		public const string CityState = nameof(CityState);
		public const string CitySubject = nameof(CitySubject);
		public const string CommunicationBodyText = nameof(CommunicationBodyText);
		public const string CommunicationClip_Id = nameof(CommunicationClip_Id);
		public const string CommunicationDate_From = nameof(CommunicationDate_From);
		public const string CommunicationDate_From_Format = nameof(CommunicationDate_From_Format);
		public const string CommunicationEType = nameof(CommunicationEType);
		public const string CommunicationEmailAddresses = nameof(CommunicationEmailAddresses);
		public const string CommunicationEmailAddresses_CC = nameof(CommunicationEmailAddresses_CC);
		public const string CommunicationEmailAddresses_Recipient = nameof(CommunicationEmailAddresses_Recipient);
		public const string CommunicationFailed = nameof(CommunicationFailed);
		public const string CommunicationId = nameof(CommunicationId);
		public const string CommunicationIncoming = nameof(CommunicationIncoming);
		public const string CommunicationMatter_Id = nameof(CommunicationMatter_Id);
		public const string CommunicationStaff_Id = nameof(CommunicationStaff_Id);
		public const string CommunicationSubject = nameof(CommunicationSubject);
	}

	/// <summary>
	/// The column names, query and display texts of the vehicle note rows.
	/// </summary>
	internal static class Translations
	{
		public const string Contact_Id_2 = nameof(Contact_Id_2);
		public const string DataRecordToStringBegin_12 = nameof(DataRecordToStringBegin_12);
		public const string DataRecordToStringEnd_13 = nameof(DataRecordToStringEnd_13);
		public const string ID_0 = nameof(ID_0);
		public const string LicensePlate_5 = nameof(LicensePlate_5);
		public const string MakeModel_3 = nameof(MakeModel_3);
		public const string Matter_Id_1 = nameof(Matter_Id_1);
		public const string ModelYear_4 = nameof(ModelYear_4);
		public const string Note_10 = nameof(Note_10);
		public const string OperatorContactId_9 = nameof(OperatorContactId_9);
		public const string PartyVehicleRelation_8 = nameof(PartyVehicleRelation_8);
		public const string PrintMembersPrintMembersSeparatorToken_14 = nameof(PrintMembersPrintMembersSeparatorToken_14);
		public const string PrintMembersPrintMembersSuffixToken_15 = nameof(PrintMembersPrintMembersSuffixToken_15);
		public const string PrintMembersPrintMembersSuffixToken_16 = nameof(PrintMembersPrintMembersSuffixToken_16);
		public const string PrintMembersPrintMembersSuffixToken_17 = nameof(PrintMembersPrintMembersSuffixToken_17);
		public const string PrintMembersPrintMembersSuffixToken_18 = nameof(PrintMembersPrintMembersSuffixToken_18);
		public const string PrintMembersPrintMembersSuffixToken_19 = nameof(PrintMembersPrintMembersSuffixToken_19);
		public const string PrintMembersPrintMembersSuffixToken_20 = nameof(PrintMembersPrintMembersSuffixToken_20);
		public const string PrintMembersPrintMembersSuffixToken_21 = nameof(PrintMembersPrintMembersSuffixToken_21);
		public const string PrintMembersPrintMembersSuffixToken_22 = nameof(PrintMembersPrintMembersSuffixToken_22);
		public const string PrintMembersPrintMembersSuffixToken_23 = nameof(PrintMembersPrintMembersSuffixToken_23);
		public const string PrintMembersPrintMembersSuffixToken_24 = nameof(PrintMembersPrintMembersSuffixToken_24);
		public const string RegistrationNumber_7 = nameof(RegistrationNumber_7);
		public const string State_6 = nameof(State_6);
		public const string VehicleNotesViewSelectQuery_11 = nameof(VehicleNotesViewSelectQuery_11);
	}

	/// <summary>
	/// The column names of the language rows.
	/// </summary>
	internal static class Field
	{
		public const string DisplayOrder = nameof(DisplayOrder);
		public const string Id = nameof(Id);
		public const string Subject = nameof(Subject);
	}

	/// <summary>
	/// The query of the language rows.
	/// </summary>
	internal static class Actuator
	{
		internal static class Legacy
		{
			internal static class Language
			{
				public const string ListSql = nameof(ListSql);
			}
		}
	}

	/// <summary>
	/// The column names, query and display texts of a matter contact row.
	/// </summary>
	internal partial record MatterParticipatingContact
	{
		public const string __1 = nameof(__1);
		public const string __ContactId = nameof(__ContactId);
		public const string __Created_At = nameof(__Created_At);
		public const string __DisplayOrder = nameof(__DisplayOrder);
		public const string __Email_1 = nameof(__Email_1);
		public const string __Email_2 = nameof(__Email_2);
		public const string __EmployerOfId = nameof(__EmployerOfId);
		public const string __Ext_1 = nameof(__Ext_1);
		public const string __Ext_2 = nameof(__Ext_2);
		public const string __Id = nameof(__Id);
		public const string __MatterId = nameof(__MatterId);
		public const string __Memo = nameof(__Memo);
		public const string __Note = nameof(__Note);
		public const string __Phone_1 = nameof(__Phone_1);
		public const string __Phone_2 = nameof(__Phone_2);
		public const string __SQL = nameof(__SQL);
		public const string __Side = nameof(__Side);
		public const string __StatusType_Id = nameof(__StatusType_Id);
		public const string __n = nameof(__n);
	}

	/// <summary>
	/// The column names, query and display texts of a matter medical contact row.
	/// </summary>
	internal partial record MatterParticipatingContactMedical
	{
		public const string __1 = nameof(__1);
		public const string __Doctor_Id = nameof(__Doctor_Id);
		public const string __Id = nameof(__Id);
		public const string __MatterId = nameof(__MatterId);
		public const string __Patient_Id_1 = nameof(__Patient_Id_1);
		public const string __Patient_Id_2 = nameof(__Patient_Id_2);
		public const string __Patient_Note = nameof(__Patient_Note);
		public const string __Provider_Id_1 = nameof(__Provider_Id_1);
		public const string __Provider_Id_2 = nameof(__Provider_Id_2);
		public const string __Provider_Note = nameof(__Provider_Note);
		public const string __SQL = nameof(__SQL);
		public const string __n = nameof(__n);
	}
}

namespace UniversalMigrator.Extract.JalmeVan.Agents
{
	/// <summary>
	/// The id prefix of the rows that make this kind of packet.
	/// </summary>
	internal static class CalendarEntryCategoryPacketNames
	{
		public const string Table = nameof(CalendarEntryCategoryPacketNames);
	}

	/// <summary>
	/// The id prefix of the rows that make this kind of packet.
	/// </summary>
	internal static class CalendarEntryDiaryPacketNames
	{
		public const string Table = nameof(CalendarEntryDiaryPacketNames);
	}

	/// <summary>
	/// The id prefix of the rows that make this kind of packet.
	/// </summary>
	internal static class CalendarEntryHolidayPacketNames
	{
		public const string Table = nameof(CalendarEntryHolidayPacketNames);
	}

	/// <summary>
	/// The id prefix of the rows that make this kind of packet.
	/// </summary>
	internal static class CommunicationPacketNames
	{
		public const string Table = nameof(CommunicationPacketNames);
	}

	/// <summary>
	/// The id prefix of the rows that make this kind of packet.
	/// </summary>
	internal static class ContactPacketNames
	{
		public const string Table = nameof(ContactPacketNames);
	}

	/// <summary>
	/// The id prefix of the rows that make this kind of packet.
	/// </summary>
	internal static class CourtPacketNames
	{
		public const string Table = nameof(CourtPacketNames);
	}

	/// <summary>
	/// The id prefix of the rows that make this kind of packet.
	/// </summary>
	internal static class DocumentCategoryPacketNames
	{
		public const string Table = nameof(DocumentCategoryPacketNames);
	}

	/// <summary>
	/// The id prefix of the rows that make this kind of packet.
	/// </summary>
	internal static class DocumentPacketNames
	{
		public const string Table = nameof(DocumentPacketNames);
	}

	/// <summary>
	/// The id prefix of the rows that make this kind of packet.
	/// </summary>
	internal static class ExpenseEntryLienPacketNames
	{
		public const string Table = nameof(ExpenseEntryLienPacketNames);
	}

	/// <summary>
	/// The id prefix of the rows that make this kind of packet.
	/// </summary>
	internal static class ExpenseEntryPacketNames
	{
		public const string Table = nameof(ExpenseEntryPacketNames);
	}

	/// <summary>
	/// The id prefix of the rows that make this kind of packet.
	/// </summary>
	internal static class ExpenseEntryTemplatePacketNames
	{
		public const string Table = nameof(ExpenseEntryTemplatePacketNames);
	}

	/// <summary>
	/// The id prefix of the rows that make this kind of packet.
	/// </summary>
	internal static class JudgePacketNames
	{
		public const string Table = nameof(JudgePacketNames);
	}

	/// <summary>
	/// The id prefix of the rows that make this kind of packet.
	/// </summary>
	internal static class MatterNoteInjuryPacketNames
	{
		public const string Table = nameof(MatterNoteInjuryPacketNames);
	}

	/// <summary>
	/// The id prefix of the rows that make this kind of packet.
	/// </summary>
	internal static class MatterNoteNegotiationPacketNames
	{
		public const string Table = nameof(MatterNoteNegotiationPacketNames);
	}

	/// <summary>
	/// The id prefix of the rows that make this kind of packet.
	/// </summary>
	internal static class MatterNotePacketNames
	{
		public const string Table = nameof(MatterNotePacketNames);
	}

	/// <summary>
	/// The id prefix of the rows that make this kind of packet.
	/// </summary>
	internal static class MatterPacketNames
	{
		public const string Table = nameof(MatterPacketNames);
	}

	/// <summary>
	/// The id prefix of the rows that make this kind of packet.
	/// </summary>
	internal static class MatterParticipatingContactMedicalPacketNames
	{
		public const string Table = nameof(MatterParticipatingContactMedicalPacketNames);
	}

	/// <summary>
	/// The id prefix of the rows that make this kind of packet.
	/// </summary>
	internal static class MatterParticipatingContactPacketNames
	{
		public const string Table = nameof(MatterParticipatingContactPacketNames);
	}

	/// <summary>
	/// The id prefix of the rows that make this kind of packet.
	/// </summary>
	internal static class MatterParticipatingInsurerPacketNames
	{
		public const string Table = nameof(MatterParticipatingInsurerPacketNames);
	}

	/// <summary>
	/// The id prefix of the rows that make this kind of packet.
	/// </summary>
	internal static class MatterParticipatingUserPacketNames
	{
		public const string Table = nameof(MatterParticipatingUserPacketNames);
	}

	/// <summary>
	/// The id prefix of the rows that make this kind of packet.
	/// </summary>
	internal static class MatterStagePacketNames
	{
		public const string Table = nameof(MatterStagePacketNames);
	}

	/// <summary>
	/// The id prefix of the rows that make this kind of packet.
	/// </summary>
	internal static class NoteCategoryPacketNames
	{
		public const string Table = nameof(NoteCategoryPacketNames);
	}

	/// <summary>
	/// The id prefix of the rows that make this kind of packet.
	/// </summary>
	internal static class OfficePacketNames
	{
		public const string Table = nameof(OfficePacketNames);
	}

	/// <summary>
	/// The id prefix of the rows that make this kind of packet.
	/// </summary>
	internal static class PhoneAddressPacketNames
	{
		public const string Table = nameof(PhoneAddressPacketNames);
	}

	/// <summary>
	/// The id prefix of the rows that make this kind of packet.
	/// </summary>
	internal static class PostalAddressPacketNames
	{
		public const string Table = nameof(PostalAddressPacketNames);
	}

	/// <summary>
	/// The id prefix of the rows that make this kind of packet.
	/// </summary>
	internal static class PracticeAreaPacketNames
	{
		public const string Table = nameof(PracticeAreaPacketNames);
	}

	/// <summary>
	/// The id prefix of the rows that make this kind of packet.
	/// </summary>
	internal static class RateClassPacketNames
	{
		public const string Table = nameof(RateClassPacketNames);
	}

	/// <summary>
	/// The id prefix of the rows that make this kind of packet.
	/// </summary>
	internal static class UserPacketNames
	{
		public const string Table = nameof(UserPacketNames);
	}

	/// <summary>
	/// The id prefix of the rows that make this kind of packet.
	/// </summary>
	internal static class VehicleNotePacketNames
	{
		public const string Table = nameof(VehicleNotePacketNames);
	}

	/// <summary>
	/// The tables that the custom field definitions of this reader stand under.
	/// </summary>
	internal static class CustomFieldDefinitionTables
	{
		public const string ExpenseEntryCustomFields = nameof(ExpenseEntryCustomFields);
		public const string GenderCustomFields = nameof(GenderCustomFields);
		public const string LanguageCustomFields = nameof(LanguageCustomFields);
		public const string StaticCustomFields = nameof(StaticCustomFields);
	}

	/// <summary>
	/// The texts of a negotiation note.
	/// </summary>
	internal static class Localised
	{
		public const string NoteAmountDemandedEmptyValue = nameof(NoteAmountDemandedEmptyValue);
		public const string NoteAmountDemandedLabel = nameof(NoteAmountDemandedLabel);
	}
}

namespace UniversalMigrator.Extract.JalmeVan
{
	/// <summary>
	/// The name of the country that judges sit in, read through an accessor method: it gives empty
	/// text.
	/// </summary>
	internal static class CountryCache
	{
		public static string UnitedStates() => string.Empty;
	}

	/// <summary>
	/// The friendly names of the agents.
	/// </summary>
	internal static class Resources
	{
		public const string User = nameof(User);
	}
}
