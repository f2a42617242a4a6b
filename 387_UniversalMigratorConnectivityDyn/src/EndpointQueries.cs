/*
 * Builds query fragments for activity records, and each builder returns an empty string when its
 * input is blank.
 */
namespace UniversalMigrator.Connectivity.DynamicsBase;

public static class EndpointQueries
{
    public static string And(params IEnumerable<string> Input)
    {
        string[] parts = Input.EmptyIfNull().WhereIsNotBlank().ToArray();
        // Zero or several parts take the join branch, where each is wrapped in parentheses and
        // joined with &&, e.g. ["a","b"] gives "(a) && (b)"; a single part is returned unwrapped.
        if (parts.Length != 1)
        {
            return parts.Select((string x) => "(" + x + ")").Join(" && ");
        }

        return parts.First();
    }

    public static string ActivityId_Eq(string? Value)
    {
        string result = "";
        if (Value.IsNotBlank())
        {
            result = "activityid eq " + Value;
        }

        return result;
    }

    public static string ActivityId_PointsToAppointment()
    {
        return ActivityId_PointsToType("appointment");
    }

    public static string ActivityId_PointsToEmail()
    {
        return ActivityId_PointsToType("email");
    }

    public static string ActivityId_PointsToPhoneCall()
    {
        return ActivityId_PointsToType("phonecall");
    }

    /// <summary>
    /// Casts activityid to the given type and selects three columns, e.g. "email" gives
    /// activityid/Microsoft.Dynamics.CRM.email?$select=id,subject,description.
    /// </summary>
    public static string ActivityId_PointsToType(string? Value)
    {
        string result = "";
        if (Value.IsNotBlank())
        {
            result = "activityid/Microsoft.Dynamics.CRM." + Value + "?$select=id,subject,description";
        }

        return result;
    }
}
