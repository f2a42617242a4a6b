/*
 * Supplies the taskEntries GraphQL query text to PageQueryEndpoint, which pages through
 * TaskEntryJson items using the paging, filter and sort variables declared below.
 */
namespace UniversalMigrator.Connectivity.Pelvato;

public class TaskEntryEndpoint : PageQueryEndpoint<TaskEntryJson>
{
    protected override string QueryOperation() =>
        "taskEntries";

    /// <summary>
    /// Declares every variable the query may use, then appends BodyContent() and a closing brace. A
    /// variable that is used but not declared here makes the query invalid.
    /// </summary>
    protected override string QueryHeader() =>
        "query TaskEntry($limit: Int, $after: String, $before: String, $first: Int, $last: Int, $where: TaskEntryFilterInput, $order: [TaskEntrySortInput!])" + BodyContent() + " }";

    /// <summary>
    /// Lists the fields selected for each task entry. timeActivity and userDefinedFields are
    /// objects, so each needs its own nested selection.
    /// </summary>
    protected override string ItemFragment() => @"
      id
      startDate
      timeActivity {
        id
      }
      userDefinedFields {
        id
        label
        resultType
        timestamp
        value
        lastUpdated
      }
      taskLink
      description
      financialReferenceId
      key
      numberingPattern
      resultCode
      resultDate
      attendeeIds
      ruleId
      taskType
      matterId
      duration
      completed
      companyIndividualId
      connectedAppCompanyIndividualId
      originalMatterId
      userId
      externalStatus
      timestamp
      lastUpdated
      ";
}
