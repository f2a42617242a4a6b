namespace UniversalMigrator.Connectivity.Galnonix;

/// <summary>
/// Relative paths of the endpoints, in the form of the literal ones beside them
/// ("/dynamic/API/V1/activitycodes"); a Get path ends with "/" for the id to follow.
/// </summary>
/// <remarks>
/// The original table is not in this repository. The list/get paths follow from the endpoint
/// names; the values of ContactNextDisplayNumberPath, ExpenseEntryInsertPath, TimeEntryInsertPath,
/// PreferenceAllPath and ProgramCollectionListPath could not be worked out and are left empty.
/// </remarks>
public partial class Endpoint
{
    protected const string ContactListPath = "/dynamic/API/V1/contacts";
    protected const string ContactGetPath = "/dynamic/API/V1/contacts/";
    protected const string ContactSearchPath = "/dynamic/API/V1/contacts?search=";
    protected const string ContactNextDisplayNumberPath = "";

    protected const string ExpenseEntryAddPath = "/dynamic/API/V1/expenseentries";
    protected const string ExpenseEntryInsertPath = "";

    protected const string GroupListPath = "/dynamic/API/V1/groups";

    protected const string InterestGroupListPath = "/dynamic/API/V1/interestgroups";

    protected const string PreferenceAllPath = "";

    protected const string ProgramListPath = "/dynamic/API/V1/programs";
    protected const string ProgramGetPath = "/dynamic/API/V1/programs/";
    protected const string ProgramCollectionListPath = "";

    protected const string RateClassListPath = "/dynamic/API/V1/rateclasses";
    protected const string RateClassGetPath = "/dynamic/API/V1/rateclasses/";

    protected const string RoleCollectionListPath = "/dynamic/API/V1/roles";
    protected const string RoleGetPath = "/dynamic/API/V1/roles/";

    protected const string TagCollectionListPath = "/dynamic/API/V1/tags";
    protected const string TagGetPath = "/dynamic/API/V1/tags/";

    protected const string TaskCodeListPath = "/dynamic/API/V1/taskcodes";
    protected const string TaskCodeGetPath = "/dynamic/API/V1/taskcodes/";

    protected const string TaxGroupListPath = "/dynamic/API/V1/taxgroups";

    protected const string TimeEntriesPath = "/dynamic/API/V1/timeentries";
    protected const string TimeEntryInsertPath = "";
}
