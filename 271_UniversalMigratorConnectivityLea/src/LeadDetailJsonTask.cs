using System;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeadDocket;

/// <summary>
/// JSON data of the task.
/// </summary>
public record LeadDetailJsonTask : JsonRecord<long>
{
	/// <summary>
	/// Summary of the task.
	/// </summary>
	public string? Summary { get; init; }

	/// <summary>
	/// Details of the task.
	/// </summary>
	public string? Details { get; init; }

    /// <summary>
	/// Date in which the task is completed.
	/// </summary>
    public DateTimeOffset? TaskCompletionDate { get; init; }

    /// <summary>
	/// Date in which the task started.
	/// </summary>
	public DateTimeOffset? TaskStartDate { get; init; }

    /// <summary>
	/// The id of the lead.
	/// </summary>
	public long? LeadId { get; init; }

    /// <summary>
	/// The id of the user assigned the task.
	/// </summary>
	public long? UserAssigned { get; init; }

	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add($"{Summary}");
}
