/*
 * Pairs a cache key with a function that builds a query over a StorageContext, so the same query
 * can be rebuilt against any context. ToString prints the type name and then Key and GetQuery
 * inside braces.
 */
using System.Runtime.CompilerServices;
using System.Text;

namespace UniversalMigrator.Connectivity.Lawmatics;

public record CachableQuery<TStorage>
{
    public required object Key { get; init; }
    public required Func<StorageContext, IQueryable<TStorage>> GetQuery { get; init; }

    public override string ToString()
    {
        StringBuilder Builder = new();

        Builder.Append($$"""{{ GetType().Name }} { """);

        if (PrintMembers(Builder))
            Builder.Append(' ');

        Builder.Append('}');

        return Builder.ToString();
    }

    #region PrintMembers()
    protected virtual bool PrintMembers(StringBuilder builder)
    {
        // Throws InsufficientExecutionStackException rather than overflowing the stack when nested
        // records print each other recursively.
        RuntimeHelpers.EnsureSufficientExecutionStack();

        builder.Append($$"""{{ nameof(Key) }} = """);
        builder.Append($"{Key}");
        builder.Append($$""", {{ nameof(GetQuery) }} = """);
        // Prints the delegate's own ToString, which is normally its type name and not the query it
        // builds.
        builder.Append($"{GetQuery}");

        return true;
    }
    #endregion
}
