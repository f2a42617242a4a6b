namespace UniversalMigrator.Connectivity.LeadDocket;

// The item records of the lead's case-file lists that the lead detail agent reads (see the members
// after Settlements in LeadDetailJson). Dates that the service gives as text stay text; the agent
// parses them.

/// <summary>
/// A user taking part in a lead's matter, named by e-mail, with the role the user has.
/// </summary>
public record LeadDetailJsonMatterParticipant : JsonRecord
{
	public string? Email { get; init; }

	public string? Role { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Email);
}

/// <summary>
/// A contact related to a lead, with its role on the lead.
/// </summary>
public record LeadDetailJsonRelatedContactRole : JsonRecord
{
	public long? ContactId { get; init; }

	public string? Role { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Role);
}

/// <summary>
/// A task related to a lead; its dates are text.
/// </summary>
public record LeadDetailJsonRelatedTask : JsonRecord
{
	public string? Description { get; init; }

	public string? Due { get; init; }

	public string? Created { get; init; }

	public bool? Is_Completed { get; init; }

	public string? Completed_On { get; init; }

	/// <summary>
	/// The full name of the user the task is assigned to.
	/// </summary>
	public string? Assigned_To { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Description);
}

/// <summary>
/// A typed note related to a lead: its date is text, its creation a time.
/// </summary>
public record LeadDetailJsonRelatedNote : JsonRecord
{
	public string? Type { get; init; }

	public string? Summary { get; init; }

	public string? Body { get; init; }

	public string? Date { get; init; }

	public DateTimeOffset? Created { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Type).Data.Add(this.Summary);
}

/// <summary>
/// A message related to a lead: its date is text, its creation a time.
/// </summary>
public record LeadDetailJsonRelatedMessage : JsonRecord
{
	public string? Summary { get; init; }

	public string? Body { get; init; }

	public string? Date { get; init; }

	public DateTimeOffset? Created { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Summary);
}
