namespace UniversalMigrator.Agents;

/// <summary>
/// Represents the information about a process that was started based on an agent execution.
/// </summary>
public record ProcessStartAgentResults : AgentResults
{
	/// <summary>
	/// Path to the process that was started.
	/// </summary>
	public string ProcessPath { get; init; } = "";

	/// <summary>
	/// Technical identifier of the process that was started.
	/// </summary>
	public int ProcessId { get; init; }
}
