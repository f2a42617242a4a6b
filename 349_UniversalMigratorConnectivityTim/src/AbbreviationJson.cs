/*
 * Record for one abbreviation entry keyed by a long id, with code, description, active flag and an
 * optional firm user id.
 */
namespace UniversalMigrator.Connectivity.TimeSolv;

public record AbbreviationJson
    : JsonBase<long>
{
    public long? FirmUserId { get; init; }

    public string? Code { get; init; }
    public string? Description { get; init; }
    public bool IsActive { get; init; }

    /// <summary>
    /// Debugger text shows Code mapped to Description, plus the enabled state from IsActive.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.AddMapping(Code, Description)
            .Status.IsEnabled(IsActive);
}
