/*
 * Builds ArgRequest values that later become query key/value pairs. Skip and Take replace a null
 * count with the ArgRequestDefaults value. Aggregate groups requests so their pairs are
 * concatenated, and Include joins field names into one comma list. Empty always returns one shared
 * instance, which Include also falls back to.
 */
namespace UniversalMigrator.Connectivity.Alfresco;

public static class ArgRequests
{
    public static ArgRequest Skip(int? Count = null)
    {
        int NotNullCount = Count ?? ArgRequestDefaults.Skip;
        SkipArgRequest Request = new()
        {
            Count = NotNullCount
        };

        return Request;
    }

    public static ArgRequest Take(int? Count = null)
    {
        int NotNullCount = Count ?? ArgRequestDefaults.Take;
        TakeArgRequest Request = new()
        {
            Count = NotNullCount
        };

        return Request;
    }

    public static ArgRequest Aggregate(params IEnumerable<ArgRequest> Values)
    {
        // A null sequence becomes empty and null elements are dropped, so Aggregate(null) yields a
        // request with no children.
        ImmutableArray<ArgRequest> Children = [.. Values.EmptyIfNull().WhereIsNotNull()];

        AggregateArgRequest Request = new()
        {
            Children = Children
        };

        return Request;
    }

    public static ArgRequest Empty()
    {
        return EmptyInstance;
    }

    public static ArgRequest Include(params IEnumerable<string> Fields)
    {
        ArgRequest Request = Empty();

        string CommaList = Fields
            .EmptyIfNull()
            .WhereIsNotBlank()
            .JoinComma();

        // Input that is empty or only blank, such as Include(" "), leaves CommaList blank, so the
        // shared empty request is returned instead of an include with no fields.
        if (CommaList.IsNotBlank())
        {
            Request = new IncludeArgRequest()
            {
                Fields = CommaList
            };
        }

        return Request;
    }

    private static EmptyArgRequest EmptyInstance { get; } = new();
}
