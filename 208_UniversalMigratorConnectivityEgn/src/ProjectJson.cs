/*
 * Holds a project record with its root folder, name, description, status, path, customer,
 * location, schedule and audit fields. Its debugger display adds the project name to the base
 * display.
 */
using System;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Egnyte;

public record ProjectJson : JsonRecord<string>
{
    public string? RootFolderId { get; init; }

    public string? Name { get; init; }

    public string? Description { get; init; }

    public string? Status { get; init; }

    public string? Path { get; init; }

    public string? CustomerName { get; init; }

    public ProjectJsonLoctation? Location { get; init; }

    public DateTimeOffset? StartDate { get; init; }

    public DateTimeOffset? CompletionDate { get; init; }

    public long? CreatedBy { get; init; }

    public long? LastUpdatedBy { get; init; }

    /// <summary>
    /// Unlike the optional dates, these two times are non-nullable, so a value absent from the JSON
    /// leaves the default DateTimeOffset.
    /// </summary>
    public DateTimeOffset CreationTime { get; init; }

    public DateTimeOffset LastModifiedTime { get; init; }

    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
        => base
            .GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name)
        ;
}
