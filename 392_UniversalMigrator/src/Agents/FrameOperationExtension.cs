/*
 * Narrows frame queries to the frames an insert, update or delete step may act on. Each overload
 * taking a Data_* operation turns it into a flag through IsEnabled, or null when the operation
 * itself is null. It then passes that flag on to the bool-based WhereCanUpsert or WhereCanDelete.
 * Upsert keeps frames passing WhereStatusIsAvailable and splits them by Result.Id: an empty Id
 * qualifies for insert, a non-empty one for update. Delete keeps frames passing
 * WhereStatusIsDeleted whose Result.Id is non-empty.
 */
using System.Linq.Expressions;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public static class FrameOperationExtension
{

    public static IQueryable<Frame<TPacket>> WhereCanInsert<TPacket>(this IQueryable<Frame<TPacket>> This,
                                                                     bool? InsertOperation)
        where TPacket : Packet, new()
    {
        // The update flag is left null, which WhereCanUpsert treats as disabled, so only frames
        // with an empty Result.Id can pass.
        return This.WhereCanUpsert(InsertOperation, default);
    }

    public static IQueryable<Frame<TPacket>> WhereCanUpdate<TPacket>(this IQueryable<Frame<TPacket>> This,
                                                                     bool? UpdateOperation)
        where TPacket : Packet, new()
    {
        return This.WhereCanUpsert(default, UpdateOperation);
    }

    public static IQueryable<Frame<TPacket>> WhereCanInsert<TPacket>(this IQueryable<Frame<TPacket>> This,
                                                                     Data_Insert? InsertOperation)
        where TPacket : Packet, new()
    {
        return This.WhereCanUpsert(InsertOperation?.IsEnabled(), default);
    }

    public static IQueryable<Frame<TPacket>> WhereCanUpdate<TPacket>(this IQueryable<Frame<TPacket>> This,
                                                                     Data_Update? UpdateOperation)
        where TPacket : Packet, new()
    {
        return This.WhereCanUpsert(default, UpdateOperation?.IsEnabled());
    }

    public static IQueryable<Frame<TPacket>> WhereCanUpsert<TPacket>(this IQueryable<Frame<TPacket>> This,
                                                                     bool? InsertOperation,
                                                                     bool? UpdateOperation)
        where TPacket : Packet, new()
    {
        // The "is true" test makes null and false alike disabled; with both flags off, the
        // predicate rejects every frame and the query yields nothing.
        bool Insert = InsertOperation is true;
        bool Update = UpdateOperation is true;

        // The flags are captured as plain locals inside the lambda, so the query provider sees
        // simple boolean constants. For example, Insert true and Update false keeps only available
        // frames whose Result.Id equals "".
        return This
               .WhereStatusIsAvailable()
               .Where(x => false ||
                           (Insert && x.Result.Id == "") ||
                           (Update && x.Result.Id != ""));
    }

    public static IQueryable<Frame<TPacket>> WhereCanUpsert<TPacket>(this IQueryable<Frame<TPacket>> This,
                                                                     Data_Insert? InsertOperation,
                                                                     Data_Update? UpdateOperation)
        where TPacket : Packet, new()
    {
        return This
               .WhereCanUpsert(InsertOperation?.IsEnabled(),
                               UpdateOperation?.IsEnabled());
    }

    public static IQueryable<Frame<TPacket>> WhereCanDelete<TPacket>(this IQueryable<Frame<TPacket>> This,
                                                                     Data_Delete? DeleteOperation)
        where TPacket : Packet, new()
    {
        return This.WhereCanDelete(DeleteOperation?.IsEnabled());
    }

    public static IQueryable<Frame<TPacket>> WhereCanDelete<TPacket>(this IQueryable<Frame<TPacket>> This,
                                                                     bool? DeleteOperation)
        where TPacket : Packet, new()
    {
        // A null or false Delete makes the predicate always false, so no deleted frame is
        // returned.
        bool Delete = DeleteOperation is true;

        return This
               .WhereStatusIsDeleted()
               .Where(x => false ||
                           (Delete && x.Result.Id != ""));
    }

}
