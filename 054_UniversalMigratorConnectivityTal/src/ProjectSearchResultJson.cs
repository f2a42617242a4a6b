/*
 * Models one project from a search response; its string properties start as empty rather than
 * null.
 */
namespace UniversalMigrator.Connectivity.Tallerel;

/// <summary>
///     The JSON model for data ported from Tallerel's `/projects/search` API response.
/// </summary>
public record ProjectSearchResultJson : JsonBase
{
    public long Id { get; init; }
    public string ProjectName { get; init; } = "";
    public string Number { get; init; } = "";
    public bool IsProjectArchived { get; init; }
    public long ProjectTypeId { get; init; }
    public string ProjectTypeName { get; init; } = "";
    /// <summary>
    /// Unlike the nullable dates on the overview model, LastActivity and CreatedDate are
    /// non-nullable, so an unset value is default(DateTime).
    /// </summary>
    public DateTime LastActivity { get; init; }
    public long OrgId { get; init; }
    public string OrgName { get; init; } = "";
    public long PhaseId { get; init; }
    public string PhaseName { get; init; } = "";
    public long ClientId { get; init; }
    public string ClientName { get; init; } = "";
    public string ProjectTypeCode { get; init; } = "";
    public DateTime CreatedDate { get; init; }
    public string PictureUrl { get; init; } = "";
    public long AccessLevel { get; init; }
    public bool IsPinned { get; init; }

    /// <summary>
    /// Extends the base debugger display with the id, the number as a prefix, the project name and
    /// the archived status.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(this.Id)
            .Prefix.Add(this.Number)
            .Data.Add(this.ProjectName)
            .Status.IsArchived(this.IsProjectArchived);
}
