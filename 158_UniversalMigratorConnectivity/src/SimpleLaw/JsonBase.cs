/*
 * Adds the status and audit fields shared by records: active status, porting id, and who created
 * and last updated each record, and when.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.SimpleLaw;

public record JsonBase<T> : JsonRecord<T>
{
	public ActiveStatus Status { get; init; }
	public string? PortingId { get; init; }
	public DateTimeOffset? CreatedAt { get; init; }
	public string? CreatedBy { get; init; }
	public DateTimeOffset? UpdatedAt { get; init; }
	public string? UpdatedBy { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);
}
