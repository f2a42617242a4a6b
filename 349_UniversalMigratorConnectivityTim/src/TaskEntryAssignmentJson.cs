using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.TimeSolv;
	
/// <summary>Data model for the TaskEntryAssignment API endpoint from the TimeSolv API.</summary>
public record TaskEntryAssignmentJson : JsonBase<long>
{
	/// <summary>Gets or sets a value indicating the Id of the PlanTask the user is assigned to.</summary>
	/// <value>The Id of the PlanTask for this TaskEntry.</value>
	[JsonPropertyName("planTaskId")]
	public long PlanTaskId
	{
		// Unlike the other models this uses set, so an instance can be changed after
		// deserializing; a change also changes the result of record value equality.
		get;
		set;
	}
	
	/// <summary>Gets or sets a value indicating the firm wide unique identity of the user assigned to the task.</summary>
	/// <value>The user Id of the user assigned to the TaskEntry.</value>
	[JsonPropertyName("firmUserId")]
	public long FirmUserId
	{
		// Serialized as a JSON number; a missing key reads as 0, not as no user.
		get;
		set;
	}
	
	/// <summary>Gets or sets a value indicating whether this assignment is completed.</summary>
	/// <value>Whether this PlanTaskUser is completed.</value>
	[JsonPropertyName("isCompleted")]
	public bool IsCompleted
	{
		get;
		set;
	}
	
	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Status.IsComplete(IsCompleted);
}
