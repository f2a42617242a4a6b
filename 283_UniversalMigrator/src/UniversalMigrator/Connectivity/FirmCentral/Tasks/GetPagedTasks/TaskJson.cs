/*
 * Holds one task entry as an immutable record. Every property is nullable and init-only, so a
 * missing value stays null instead of taking a default. Its debugger display shows only a few of
 * these fields.
 */
namespace UniversalMigrator.Connectivity.FirmCentral.Tasks.GetPagedTasks;

public record TaskJson : JsonBase
{
    public string? Id { get; init; }

    public string? Status { get; init; }

    public string? Title { get; init; }

    public string? Notes { get; init; }

    public DateTimeOffset? CreatedDate { get; init; }
    public DateTimeOffset? ModifiedDate { get; init; }
    public DateTimeOffset? DueDate { get; init; }
    public string? MatterId { get; init; }
    public string? MatterName { get; init; }

    public string? CreatedBy { get; init; }
    public string? ModifiedBy { get; init; }

    public string? CreatedByName { get; init; }
    public string? ModifiedByName { get; init; }

    public string? ClientId { get; init; }
    public string? ClientName { get; init; }

    public bool? IsClientGroup { get; init; }

    public bool? IsPublic { get; init; }

    public PermissionsJson? Permissions { get; init; }

    public bool? IsCreator { get; init; }

    public AssignedJson? AssignedTo { get; init; }

    public AssignedJson? AssignedBy { get; init; }

    public DateTimeOffset? AssignedDate { get; init; }

    public bool? Viewed { get; init; }

    /// <summary>
    /// Builds on the base display first. It then adds Id, groups Status, Title and Notes as data,
    /// and puts IsPublic in the type section. Dates, client, matter and assignment fields are left
    /// out of the display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder builder)
    {
        return base
            .GetDebuggerDisplayBuilder(builder)

            .Id.Add(this.Id)
                .Data.Add([this.Status, this.Title, this.Notes])
                .Type.Add(this.IsPublic)
        ;
    }
}
