/*
 * Holds the base columns every storage row shares: the string Id key, the type, and the creation
 * and update times. The generic subclass adds the raw JSON payload, and the debugger display shows
 * the Id.
 */
namespace UniversalMigrator.Connectivity.Lawmatics;

public class StorageBase : DisplayClass, IHasId<string>, IHasId
{
    public required string Id { get; set; }
    public required JsonType? Type { get; set; }
    public required DateTimeOffset? Created_At { get; set; }
    public required DateTimeOffset? Updated_At { get; set; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).
            Id.Add(Id);
    }
}

public class StorageBase<TJson> : StorageBase
{
    public required TJson JSON { get; set; }
}
