/*
 * Record pairing a code-set identifier with its display name.
 */
using UniversalMigrator.Connectivity.Tallerel;

namespace UniversalMigrator.Connectivity.Tallerel;

public record BillingCodeHeaderJson : JsonBase
{
    public string CodeSetId { get; init; }

    public string Name { get; init; }

    /// <summary>
    /// Puts CodeSetId in the Id region and Name in the Data region after the base display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Id.Add(CodeSetId).Data.Add(Name);
}
