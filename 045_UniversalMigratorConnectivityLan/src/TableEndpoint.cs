namespace UniversalMigrator.Connectivity.LandeDex;
/// <summary>
///   tables endpoint
/// </summary>
/// <param name="TableName">the REST API table name for the endpoint</param>
/// <param name="PrimaryKey">the name of the id or primary key for the table</param>
[SuppressMessage("Roslynator", "RCS1170:Use read-only auto-implemented property")]
public class TableEndpoint<T>(string TableName, string PrimaryKey) : TableEndpointBase<T>
{
    public string TableName { get; } = TableName;
    public string PrimaryKey { get; } = PrimaryKey;

    public TableEndpoint()
        : this(TableEndpointNames.ForType<T>(), TableEndpointKeys.ForType<T>())
    { }

    /// <summary>
    /// Keyset paging, where each page resumes after the last key seen. Example: Take=100,
    /// LastId=500 gives "select top 100 * from T where Id &gt; 500 order by Id". The first page has
    /// no where clause.
    /// </summary>
    protected override string GetNextQuery(long Take, long? LastId)
    {
        var sections = new List<string>
        {
            $"select top {Take} * from {TableName}",
            LastId.HasValue ? $"where {PrimaryKey} > {LastId}" : string.Empty,
            $"order by {PrimaryKey}",
        };
        var ret = sections.WhereIsNotBlank().JoinSpace()!;
        return ret;
    }
}
