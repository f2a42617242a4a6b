namespace UniversalMigrator.Connectivity.HelloSign;

/// <summary>
/// Represents a record with search capability via a "query" criteria.
/// </summary>
public record QuerySearchRequest : PageSearchRequest
{
    /// <summary>
    /// Allows a parent account to access sub accounts by setting the ID of the sub account here.
    /// </summary>
    public String? Account_Id
    {
        get;
        init;
    }

    /// <summary>
    /// Used to filter the results.
    /// </summary>
    public String? Query
    {
        get;
        init;
    }

    /// <summary>
    /// Both keys are always set, even when the value is null, since the null-forgiving operator
    /// only quiets the compiler. Callers reading the arguments must allow for null values under
    /// these keys.
    /// </summary>
    protected override void GetArgs(IDictionary<String, String> Target)
    {
        // Base arguments go in first, so paging keys are present before account and query are
        // added.
        base.GetArgs(Target);

        Target[Constants.ACCOUNT_ID] = Account_Id!;
        Target[Constants.QUERY] = Query!;
    }
}
