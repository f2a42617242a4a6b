/*
 * Maps a typed page into a page of another item type, keeping its paging state so later requests
 * can continue from the same cursor.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.DropBox;

public static class CursorResponseJsons
{
    /// <summary>
    /// Converter receives the source entries after EmptyIfNull and is run through fully by
    /// ToImmutableArray, so a lazy converter runs inside this call.
    /// </summary>
    public static CursorResponseJson<TDest>? Create
    <TSource, TDest>(
        CursorResponseJson<TSource>? This,
        System.Func<System.Collections.Generic.IEnumerable<TSource>, System.Collections.Generic.IEnumerable<TDest>>
            Converter)
    {
        // Stays null when This is null, and Converter is then never called.
        ValuesCursorResponseJson<TDest>? ReturnValue = null;
        // Cursor, Has_More and JsonExtensionData carry over unchanged; Values is always set,
        // because ToImmutableArray yields a value.
        if (This is not null)
            ReturnValue = new ValuesCursorResponseJson<TDest>
            {
                Cursor = This.Cursor,
                Has_More = This.Has_More,
                JsonExtensionData = This.JsonExtensionData,
                Values = Converter(This.GetEntries().EmptyIfNull()).ToImmutableArray(),
            };
        return ReturnValue;
    }
}
