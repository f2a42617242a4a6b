namespace UniversalMigrator.Connectivity.HelloSign;

/// <summary>
/// Represents a record able to supply a paginated search request.
/// </summary>
public abstract record PageSearchRequest : SearchRequest
{
    public int PageIndex
    {
        get;
        init;
    }

    public int PageSize
    {
        get;
        init;
    }

    /// <summary>
    /// Defaults start paging at page 1 with 100 items per page, so an unset request asks for the
    /// first page.
    /// </summary>
    protected PageSearchRequest()
    {
        PageIndex = 1;
        PageSize = 100;
    }

    protected override void GetArgs(IDictionary<String, String> Target)
    {
        base.GetArgs(Target);

        // Both values are always written, even when left at their defaults.
        Target[Constants.PAGE_INDEX] = $"{PageIndex}";
        Target[Constants.PAGE_SIZE] = $"{PageSize}";
    }

}
