using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.NetDocuments;

/// <summary>
/// Updates an existing document's version name and profile attributes; null flags leave the service
/// defaults in effect.
/// </summary>
public record DocumentUpdateRequest : DisplayRecord
{
        /// <summary>
        /// Will change the name of the version, not the Entity.
        /// </summary>
    public String File_Name { get; init; }

    /// <summary>
    /// Keyed by attribute definition id, so each attribute can appear only once per request.
    /// </summary>
    public ImmutableDictionary< Int64, String > ProfileAttributes { get; init; } // attrId -> value

    public Boolean? ProfileAttributes_Validate { get; init; }            // Default: true

    public Boolean? ProfileAttributes_AllowClosed { get; init; }         // Default: false

    /// <summary>
    /// Adds nothing beyond the base display, so no document details appear when debugging.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) => base.GetDebuggerDisplayBuilder( Builder );
}
