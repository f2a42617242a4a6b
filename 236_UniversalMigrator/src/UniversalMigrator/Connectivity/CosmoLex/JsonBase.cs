/*
 * Base records for deserialized JSON; the generic form adds an init-only Id that defaults to
 * DatabaseKey<T>.Default and appends it to the debugger display.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.CosmoLex;

/// <summary>
/// A record that represents base JSON.
/// </summary>
public record JsonBase : JsonRecord
{
    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }
}

public record JsonBase<T>
    : JsonBase, IHasId<T>
{
    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Id.Add(Id);
    }

    public T Id
    {
        get;
        init;
    } = DatabaseKey<T>.Default;
}
