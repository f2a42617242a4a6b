namespace UniversalMigrator.Connectivity.Alfresco;

/// <summary>
/// Represents the schema of an error.
/// </summary>
public record ErrorJson : JsonRecord
{
	/// <summary>
	/// Gets the brief summary.
	/// </summary>
	public string? BriefSummary { get; init; }
	/// <summary>
	/// Gets the description URL.
	/// </summary>
	public string? DescriptionUrl { get; init; }
	/// <summary>
	/// Gets the error key.
	/// </summary>
	public string? ErrorKey { get; init; }
	/// <summary>
	/// Gets the stack trace.
	/// </summary>
	public string? StackTrace { get; init; }
	/// <summary>
	/// Gets the status code.
	/// </summary>
	public decimal StatusCode { get; init; }

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Id.Add(this.StatusCode)
			.Data.Add(this.BriefSummary);
}
