/*
 * Filters queries of activity frames by billing state: a frame counts as billed when its final AR
 * invoice id is non-empty. The named helpers all route into the one filter driven by two flags.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents
{
    public static class IQueryableExtensions
    {
        public static IQueryable<Frame<TPacket>> WhereActivityIs<TPacket>(this IQueryable<Frame<TPacket>> This, ActivityEngineOption Options) where TPacket : ActivityPacket, new()
        {
            return This.WhereActivityIs(Options.Includes_Billed(), Options.Includes_Unbilled());
        }
        public static IQueryable<Frame<TPacket>> WhereActivityIsBilled<TPacket>(this IQueryable<Frame<TPacket>> This) where TPacket : ActivityPacket, new()
        {
            return This.WhereActivityIs(Include_Billed: true, Include_Unbilled: false);
        }
        public static IQueryable<Frame<TPacket>> WhereActivityIsUnbilled<TPacket>(this IQueryable<Frame<TPacket>> This) where TPacket : ActivityPacket, new()
        {
            return This.WhereActivityIs(Include_Billed: false, Include_Unbilled: true);
        }
        public static IQueryable<Frame<TPacket>> WhereActivityIs<TPacket>(this IQueryable<Frame<TPacket>> This, bool Include_Billed, bool Include_Unbilled) where TPacket : ActivityPacket, new()
        {
            // The leading false lets each condition sit on its own OR line. With both flags true
            // every frame matches, and with both false none does. Example: Id "" with
            // Include_Unbilled true keeps the frame.
            return This.Where(x => false
            || x.Final.ArInvoice.Id == "" && Include_Unbilled == true
            || x.Final.ArInvoice.Id != "" && Include_Billed == true
            );
        }

    }

}
