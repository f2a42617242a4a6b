using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.TimeSolv;
	
/// <summary>Data model for the TaskEntry API endpoint from the TimeSolv API.</summary>
public record TaskEntryJson : JsonBase<long>
{
	/// <summary>Gets the value for the name of the entry.</summary>
	/// <value>The name of the entry.</value>
	[JsonPropertyName("name")]
	public string Name
	{
		get;
		init;
	}
	
	/// <summary>Gets the value for the description of the entry.</summary>
	/// <value>The description of the entry.</value>
	[JsonPropertyName("description")]
	public string Description
	{
		get;
		init;
	}

	/// <summary>Gets the value for the Id of the associated project.</summary>
	/// <value>The Id of the project for this entry.</value>
	[JsonPropertyName("projectId")]
	public long ProjectId
	{
		get;
		init;
	}

	/// <summary>Gets the value for the Id of the Work/Solv Phase.</summary>
	/// <value>The Id of the Work/Solv Phase for this entry.</value>
	[JsonPropertyName("workSolvPhaseId")]
	public long WorkSolvPhaseId
	{
		get;
		init;
	}

	/// <summary>Gets the value for the name of the Work/Solv Phase.</summary>
	/// <value>The name of the Work/Solv Phase for this entry.</value>
	[JsonPropertyName("workSolvPhaseName")]
	public string WorkSolvPhaseName
	{
		get;
		init;
	}

	/// <summary>Gets the value for when the entry starts in the timezone of the project that the task belongs to.</summary>
	/// <value>When the entry starts in the timezone of the project that the task belongs to.</value>
	[JsonPropertyName("startDate")]
	public DateTime StartDate
	{
		// DateTime carries no time zone here, so values read in the project's zone stay
		// unspecified unless the JSON text carries an offset; do not treat them as UTC.
		get;
		init;
	}
	
	/// <summary>Gets the value for when the entry ends in the timezone of the project that the task belongs to.</summary>
	/// <value>When the entry ends in the timezone of the project that the task belongs to.</value>
	[JsonPropertyName("dueDate")]
	public DateTime DueDate
	{
		// A missing due date reads as DateTime.MinValue rather than null, so it must be checked
		// before comparing with StartDate.
		get;
		init;
	}
	
	/// <summary>Gets the value for what the entry depends on.</summary>
	/// <value>What the entry depends on.</value>
	[JsonPropertyName("dependsOn")]
	public long DependsOn
	{
		// A non-nullable long, so a JSON null in this key makes deserialization throw instead of
		// reading as no dependency.
		get;
		init;
	}

	/// <summary>Gets the value for what the entry's planning task type.</summary>
	/// <value>The entry's planning task type.</value>
	[JsonPropertyName("planTaskType")]
	public string PlanTaskType
	{
		get;
		init;
	}

	/// <summary>Gets the value for whether the entry is completed.</summary>
	/// <value>Whether the entry is completed.</value>
	[JsonPropertyName("isCompleted")]
	public bool IsCompleted
	{
		get;
		init;
	}
	
	/// <summary>Gets the value for the entry's milestone bill percentage.</summary>
	/// <value>The entry's milestone bill percentage.</value>
	[JsonPropertyName("milestoneBillPercent")]
	public double MilestoneBillPercent
	{
		// Stored as double, so sums of percentages or amounts may show small rounding differences.
		get;
		init;
	}

	/// <summary>Gets the value for the entry's milestone invoice amount.</summary>
	/// <value>The entry's milestone invoice amount.</value>
	[JsonPropertyName("milestoneInvoiceAmount")]
	public double MilestoneInvoiceAmount
	{
		get;
		init;
	}
	
	/// <summary>Gets the value for what the entry's default task category.</summary>
	/// <value>The entry's default task category.</value>
	[JsonPropertyName("defaultTaskCodeId")]
	public long DefaultTaskCodeId
	{
		// The default id and its force flag are separate keys; a migration keeping one must keep
		// the other so the restriction still points at the same code.
		get;
		init;
	}
	
	/// <summary>Gets the value for what the entry's task category restriction is set to.</summary>
	/// <value>The entry's task category restriction type.</value>
	[JsonPropertyName("forceDefaultTaskCode")]
	public bool ForceDefaultTaskCode
	{
		get;
		init;
	}
	
	/// <summary>Gets the value for what the entry's default task phase category.</summary>
	/// <value>The entry's default task phase category.</value>
	[JsonPropertyName("defaultSubTaskCodeId")]
	public long DefaultSubTaskCodeId
	{
		get;
		init;
	}

	/// <summary>Gets the value for what the entry's task phase category restriction is set to.</summary>
	/// <value>The entry's task phase category restriction type.</value>
	[JsonPropertyName("forceDefaultSubTaskCode")]
	public bool ForceDefaultSubTaskCode
	{
		get;
		init;
	}
	
	/// <summary>Gets the value for what the entry's default expense category.</summary>
	/// <value>The entry's default expense category.</value>
	[JsonPropertyName("defaultExpenseCodeId")]
	public long DefaultExpenseCodeId
	{
		get;
		init;
	}
	
	/// <summary>Gets the value for what the entry's expense category restriction is set to.</summary>
	/// <value>The entry's expense category restriction type.</value>
	[JsonPropertyName("forceDefaultExpenseCode")]
	public bool ForceDefaultExpenseCode
	{
		get;
		init;
	}

	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Name)
			.Status.IsComplete(IsCompleted);
}
