/*
 * Declares nullable creator, updater and timestamp properties that implementers can set only
 * during object initialization.
 */
namespace UniversalMigrator.Extract.SyleTec.Legacy
{
    using System;
    
    internal interface IEntity
    {
        long? Created_By { get; init; }

        long? Updated_By { get; init; }

        DateTime? Created_At { get; init; }

        DateTime? Updated_At { get; init; }

    }
}
