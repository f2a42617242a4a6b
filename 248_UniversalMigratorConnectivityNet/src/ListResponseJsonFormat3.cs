/*
 * List response in a layout where the rows come in StandardList and SkipToken is a plain long
 * rather than nullable, so a token that is never set reads as 0. Explicit IListResponseJson
 * members forward Data, Total and PageToken to StandardList, Count and SkipToken. This lets
 * generic paging code treat it like the other list formats.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public record ListResponseJsonFormat3<T> : JsonBase, IListResponseJson<T, long>
{
    public long Count
    {
        get;
        init;
    }
    public long SkipToken
    {
        get;
        init;
    }
    public ImmutableArray<T> StandardList
    {
        get;
        init;
    } = [];
    ImmutableArray<T> IListResponseJson<T, long>.Data
    {
        get => StandardList;
        init => StandardList = value;
    }
    long IListResponseJson<T, long>.Total
    {
        get => Count;
        init => Count = value;
    }
    long IListResponseJson<T, long>.PageToken
    {
        get => SkipToken;
        init => SkipToken = value;
    }
    /// <summary>
    /// The label reads Rows.Length, matching the other list format's display, while the count comes
    /// from StandardList; three items show as "Rows.Length = 3".
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add([$"Count = {Count}", $"Rows.Length = {StandardList.Length}"]);
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("ListResponseJsonFormat3");
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append($"{nameof(Count)} = ");
        builder.Append(Count.ToString());
        builder.Append($", {nameof(SkipToken)} = ");
        builder.Append(SkipToken.ToString());
        builder.Append($", {nameof(StandardList)} = ");
        builder.Append(StandardList.ToString());
        return true;
    }
}
