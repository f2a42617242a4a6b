/*
 * Records for the assigned-contact and permission entries of a paged task listing. Each derives
 * from JsonBase and extends the base display builder with its own fields.
 */
using UniversalMigrator.JsonProcessing;
using UniversalMigrator.Parsing.Json;

namespace UniversalMigrator.Connectivity.FirmCentral.Tasks.GetPagedTasks;

public record AssignedJson : JsonBase
{
    public string? ContactId { get; init; }
    public string? FirstName { get; init; }
    public string? LastName { get; init; }
    /// <summary>
    /// Id is typed as object, so any JSON value here is kept without a fixed type. The display
    /// below identifies the record by ContactId, not by this Id.
    /// </summary>
    public object? Id { get; init; }
    public string? Status { get; init; }

    /// <summary>
    /// Adds ContactId to the Id part of the base builder's output, then the first and last names
    /// together to the Data part.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(ContactId)
            .Data.Add(FirstName, LastName);
}

public record PermissionsJson : JsonBase
{
    public bool? Read { get; init; }
    public bool? Update { get; init; }
    public bool? Delete { get; init; }
    public bool? AddContents { get; init; }

    /// <summary>
    /// Each nullable permission goes through AddFlag with its own name, all in the Data part, in
    /// the order Read, Update, Delete, AddContents.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.AddFlag(Read, nameof(Read))
            .Data.AddFlag(Update, nameof(Update))
            .Data.AddFlag(Delete, nameof(Delete))
            .Data.AddFlag(AddContents, nameof(AddContents));
}
