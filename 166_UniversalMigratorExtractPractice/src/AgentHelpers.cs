/*
 * Frame extension helpers. WithMeta copies created and updated timestamps from a JSON source onto
 * the frame's Original packet. Serialize wraps the default configured serializer, and the base
 * agent's Serialize delegates to it.
 */
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PracticePanther.Agents;

internal static class AgentHelpers
{
    public static Frame<T> WithMeta<T>(this Frame<T> This, params JsonBase[] Values)
        where T : Packet, new()
    {
        // Takes the first non-null source. With no arguments or only nulls, the frame comes back
        // untouched.
        var Value = Values.EmptyIfNull().WhereIsNotNull().FirstOrDefault();

        return This.WithMeta(Value);
    }

    public static Frame<T> WithMeta<T>(this Frame<T> This, JsonBase Value)
        where T : Packet, new()
    {
        var Output = This;

        // Returns the same frame instance, modified in place only when both the frame and the
        // source exist.
        if (This != null && Value != null)
        {
            var Input = Value;

            This.Original.Created.At = Input.Created_At.WithOffset().OldIsNull();
            This.Original.Updated.At = Input.Updated_At.WithOffset().OldIsNull();
        }

        return Output;
    }

    public static string Serialize<T>(T Content) =>
        ConfiguredJsonSerializers.Default.Serialize(Content);
}
