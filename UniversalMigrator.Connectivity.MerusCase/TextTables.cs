// The text of these tables is not in this repository: the service's paths and query keys, the
// names of its session cookie and sign-in form fields, the ids of its activity and ledger types,
// the names of its priorities and custom field types, and its fixed lists of choices. Each
// constant gives its own name; each fixed list is empty.

namespace UniversalMigrator.Connectivity.MerusCase;

internal static class ApiPaths
{
	public const string Login = nameof(Login);
	public const string UserItem = nameof(UserItem);
	public const string UserList = nameof(UserList);
	public const string MatterItem = nameof(MatterItem);
	public const string MatterList = nameof(MatterList);
	public const string MatterStageList = nameof(MatterStageList);
	public const string PracticeAreaList = nameof(PracticeAreaList);
	public const string MatterCustomFieldDefinition = nameof(MatterCustomFieldDefinition);
	public const string MatterCustomFieldValueList = nameof(MatterCustomFieldValueList);
	public const string MatterParticipatingContactList = nameof(MatterParticipatingContactList);
	public const string ActivityList = nameof(ActivityList);
	public const string ActivityTypeList = nameof(ActivityTypeList);
	public const string LedgerEntryList = nameof(LedgerEntryList);
	public const string InvoiceSync = nameof(InvoiceSync);
	public const string InvoiceDownload = nameof(InvoiceDownload);
	public const string DocumentDownload = nameof(DocumentDownload);
	public const string SettlementList = nameof(SettlementList);
	public const string GeneralIncidentList = nameof(GeneralIncidentList);
	public const string VehicleAccidentList = nameof(VehicleAccidentList);
	public const string DamageList = nameof(DamageList);
	public const string InjuryList = nameof(InjuryList);
	public const string ContactItem = nameof(ContactItem);
	public const string ContactSearch = nameof(ContactSearch);
	public const string PersonList = nameof(PersonList);
	public const string PersonSync = nameof(PersonSync);
	public const string CompanyList = nameof(CompanyList);
	public const string CompanySync = nameof(CompanySync);
	public const string PeopleTypeList = nameof(PeopleTypeList);
	public const string PartyGroupList = nameof(PartyGroupList);
	public const string Court = nameof(Court);
	public const string CalendarEntryList = nameof(CalendarEntryList);
	public const string CalendarEntryItem = nameof(CalendarEntryItem);
	public const string CalendarEntryCategoryList = nameof(CalendarEntryCategoryList);
	public const string CalendarEntryCategoryItem = nameof(CalendarEntryCategoryItem);
	public const string TaskEntryList = nameof(TaskEntryList);
	public const string TaskEntryItem = nameof(TaskEntryItem);
	public const string EmailAccountList = nameof(EmailAccountList);
	public const string CommunicationList = nameof(CommunicationList);
	public const string CommunicationItem = nameof(CommunicationItem);
}

internal static class ViewPaths
{
	public const string User = nameof(User);
	public const string Matter = nameof(Matter);
	public const string TaskEntry = nameof(TaskEntry);
}

internal static class ApiQueryKeys
{
	public const string Case_File_Id = nameof(Case_File_Id);
	public const string Search = nameof(Search);
}

internal static class SessionCookieKeys
{
	public const string Session = nameof(Session);
}

internal static class LoginFormKeys
{
	public const string UserName = nameof(UserName);
	public const string Password = nameof(Password);
}

public static class ActivityTypeIds
{
	public const string Message = nameof(Message);
	public const string Document = nameof(Document);
}

public static class TaskEntryItemJsonData_Priorities
{
	public const string Low = nameof(Low);
	public const string Medium = nameof(Medium);
	public const string High = nameof(High);
}

public static class CustomFieldDefinitionJsonTypes
{
	public const string Bool = nameof(Bool);
	public const string Currency = nameof(Currency);
	public const string Date = nameof(Date);
	public const string Number = nameof(Number);
	public const string Text = nameof(Text);
}

/// <summary>
/// The ledger types that each kind of activity is read from.
/// </summary>
public static class LegderEntryTypeEnum
{
	public static ImmutableHashSet<string> TimeActivities { get; } = [nameof(TimeActivities)];
	public static ImmutableHashSet<string> ExpenseActivities { get; } = [nameof(ExpenseActivities)];
	public static ImmutableHashSet<string> FeeActivities { get; } = [nameof(FeeActivities)];
}

/// <summary>
/// Texts that stand in a case's record for a value that is unknown or withheld.
/// </summary>
public static class CaseItemJson
{
	public const string ValueUnknown = nameof(ValueUnknown);
	public const string SsnProtected = nameof(SsnProtected);
}

/// <summary>
/// The fixed choices of a contact's personal details, by their ids.
/// </summary>
public static class ContactGenderEnum
{
	public static ImmutableDictionary<string, string> Values { get; } = ImmutableDictionary<string, string>.Empty;
}

public static class ContactMaritalEnum
{
	public static ImmutableDictionary<string, string> Values { get; } = ImmutableDictionary<string, string>.Empty;
}

public static class ContactEthnicityEnum
{
	public static ImmutableDictionary<string, string> Values { get; } = ImmutableDictionary<string, string>.Empty;
}

public static class ContactRaceEnum
{
	public static ImmutableDictionary<string, string> Values { get; } = ImmutableDictionary<string, string>.Empty;
}

public static class ContactEyeColorEnum
{
	public static ImmutableDictionary<string, string> Values { get; } = ImmutableDictionary<string, string>.Empty;
}

public static class ContactHairColorEnum
{
	public static ImmutableDictionary<string, string> Values { get; } = ImmutableDictionary<string, string>.Empty;
}

public static class ContactImmigrationEnum
{
	public static ImmutableDictionary<string, string> Values { get; } = ImmutableDictionary<string, string>.Empty;
}

/// <summary>
/// The body parts an injury names, by their ids.
/// </summary>
public static class InjuryListJsonBodyParts
{
	public static ImmutableArray<(long Id, string ReferenceCode, string Subject)> Values { get; } = [];
}
