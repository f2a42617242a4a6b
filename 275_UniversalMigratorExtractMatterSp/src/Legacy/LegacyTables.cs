/*
 * Declares four single-property interfaces for creation and update timestamps and user ids, each
 * nullable and init-only, so a type can implement any subset.
 */
using System;

namespace UniversalMigrator.Extract.MatterSphere.Legacy
{
    internal interface ICreated_At
    {
        public DateTime? Created_At { get; init; }
    }
    internal interface ICreated_By
    {
        public long? Created_By { get; init; }
    }
    internal interface IUpdated_At
    {
        public DateTime? Updated_At { get; init; }
    }
    internal interface IUpdated_By
    {
        public long? Updated_By { get; init; }
    }
}
