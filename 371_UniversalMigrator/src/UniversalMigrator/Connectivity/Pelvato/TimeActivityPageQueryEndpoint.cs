/*
 * Supplies the timeActivities GraphQL query text to PageQueryEndpoint, which pages through
 * TimeActivityGraphqlJson items.
 */
namespace UniversalMigrator.Connectivity.Pelvato;

public class TimeActivityPageQueryEndpoint : PageQueryEndpoint<TimeActivityGraphqlJson>
{
    protected override string QueryOperation() =>
        "timeActivities";

    /// <summary>
    /// Declares the limit, cursor, count, filter and sort variables, then appends BodyContent() and
    /// a closing brace. Any variable the body uses must appear in this list.
    /// </summary>
    protected override string QueryHeader() =>
        "query TimeActivity($limit: Int, $after: String, $before: String, $first: Int, $last: Int, $where: TimeActivityFilterInput, $order: [TimeActivitySortInput!])" + BodyContent() + " }";

    /// <summary>
    /// Lists the fields selected for each time activity. Only userDefinedFields is an object, so
    /// only it needs a nested selection.
    /// </summary>
    protected override string ItemFragment() => @"
      id
      description
      narrative
      billNarrative
      rounding
      timeActivityType
      date
      startTimeValue
      endTimeValue
      userDefinedFields {
        id
        label
        resultType
        timestamp
        value
        lastUpdated
      }
      contactId
      duration
      financialReferenceId
      lastUpdated
      matterId
      timestamp
      userId
      status
      submissionId
      submitterId
      ";
}
