/*
 * List response whose rows, total and paging token sit under the names Rows, Count and SkipToken,
 * with SkipToken a nullable long. The same values are also exposed through IListResponseJson, so
 * generic code can read this format like the others. The interface's Data, Total and PageToken are
 * explicit members that read and write straight through to those properties, so both names share
 * one value.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public record ListResponseJsonFormat2<T> : JsonBase, IListResponseJson<T, long?>
{
    public long Count
    {
        get;
        init;
    }
    public long? SkipToken
    {
        get;
        init;
    }
    public ImmutableArray<T> Rows
    {
        get;
        init;
    } = [];
    ImmutableArray<T> IListResponseJson<T, long?>.Data
    {
        get => Rows;
        init => Rows = value;
    }
    long IListResponseJson<T, long?>.Total
    {
        get => Count;
        init => Count = value;
    }
    long? IListResponseJson<T, long?>.PageToken
    {
        get => SkipToken;
        init => SkipToken = value;
    }
    /// <summary>
    /// With Count 250 and 100 rows, this adds "Count = 250" and "Rows.Length = 100" to the display
    /// data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add([$"Count = {Count}", $"Rows.Length = {Rows.Length}"]);
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("ListResponseJsonFormat2");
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
        builder.Append($", {nameof(Rows)} = ");
        builder.Append(Rows.ToString());
        return true;
    }
}
