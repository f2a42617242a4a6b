/*
 * Display record carrying a matter as NevJson, initialised to a new instance.
 */
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Extract.IxroNo.NetDocuments.Agents;

internal record ContactMatterJson : DisplayRecord
{
    public NevJson Matter { get; init; } = new();
}
