/*
 * Describes an activity entry that its derived records build on: by-id links to its invoice, user,
 * user assignment, project and client, free-text notes, a lock reason, and locked, closed, billed
 * and billable flags.
 */
namespace UniversalMigrator.Connectivity.Harvest;

public abstract record ActivityJson : JsonBase
{
    #region Properties

    public IdReference<InvoiceJson>? Invoice { get; init; }
    public IdReference<UserJson>? User { get; init; }
    public IdReference<ProjectParticipatingUserJson>? User_Assignment { get; init; }
    public IdReference<ProjectJson>? Project { get; init; }
    public IdReference<CompanyJson>? Client { get; init; }
    public String? Notes { get; init; }
    public String? Locked_Reason { get; init; }
    public Boolean Is_Locked { get; init; }
    public Boolean Is_Closed { get; init; }
    public Boolean Is_Billed { get; init; }
    public Boolean Billable { get; init; }

    #endregion

    #region Methods

    /// <summary>
    /// Appends Notes after whatever the base builder already shows.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Notes);

    #endregion
}
