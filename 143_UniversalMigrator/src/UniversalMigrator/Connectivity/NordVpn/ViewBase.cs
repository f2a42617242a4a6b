/*
 * Long-id record carrying required creation and update timestamps, each set only at construction.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.NordVpn
{
    public record ViewBase : IdRecord<long>
    {
        public required DateTimeOffset Created_At { get; init; }
        public required DateTimeOffset Updated_At { get; init; }
    }
}
