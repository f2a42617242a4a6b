using Intuit.Ipp.Core;
using Intuit.Ipp.Data;
using Intuit.Ipp.QueryFilter;

namespace UniversalMigrator.Connectivity.Quickbooks;

public static class IntuitEntityExtensions
{

    /// <summary>
    /// Sets the sparse flag and its Specified companion on the same object and returns it, so calls
    /// can be chained in an initializer expression.
    /// </summary>
    public static T IsSparse<T>(this T This, bool IsSparse = true) where T : IntuitEntity
    {
        T Result = This;
        Result.sparse = IsSparse;
        Result.sparseSpecified = true;
        return Result;
    }

    public static T WithActive<T>(this T This, bool IsActive = true) where T : NameBase
    {
        T Result = This;
        Result.Active = IsActive;
        Result.ActiveSpecified = true;
        return Result;
    }

    /// <summary>
    /// Result and This are the same reference, so the entity is changed in place; a null Source
    /// leaves it unchanged.
    /// </summary>
    public static T UpdateFrom<T>(this T This, T Source) where T : IntuitEntity
    {
        T Result = This;

        if (Source != null)
        {
            This.Id = Source.Id;
            This.SyncToken = Source.SyncToken;
        }

        return Result;
    }
}
