/*
 * Fetches the first frame whose Id equals the given value, calling the supplied factory only to
 * create the exception when a lookup fails.
 */
namespace UniversalMigrator.Storage;

public static class QueryableExtensions
{
    public static T GetOrThrow<T>(this IQueryable<T> This, string Original_Id, Func<Exception> Exception) where T : Frame => This.FirstOrDefault(x => x.Id == Original_Id) ?? throw Exception();
    public static T GetIfPresentOrThrow<T>(this IQueryable<T> This, string Original_Id, Func<Exception> Exception) where T : Frame
    {
        var R = This.FirstOrDefault(x => x.Id == Original_Id);
        // A miss returns null instead of throwing when IsNotBlank is false for the Id.
        if (R is null && Original_Id.IsNotBlank())
            throw Exception();
        return R;
    }
}
