/*
 * Carries one PracticePanther task as a serializable record whose properties are set only at
 * initialization. Its debugger summary shows the subject with the status. ToString lists every
 * property after whatever JsonBase prints, wrapped as "TaskEntryJson { ... }".
 */
namespace UniversalMigrator.Connectivity.PracticePanther;

[System.Serializable]
public record TaskEntryJson : JsonBase
{	
	public AccountReferenceJson? Account_Ref { get; init; }
	public MatterReferenceJson? Matter_Ref { get; init; }
	public string? Subject { get; init; }
	public string? Notes { get; init; }
	public TaskEntryStatus Status { get; init; }
	public System.DateTimeOffset? Due_Date { get; init; }
	public System.Collections.Immutable.ImmutableArray<UserReferenceJson>? Assigned_To_Users { get; init; }
	public System.Collections.Immutable.ImmutableArray<ContactReferenceJson>? Assigned_To_Contacts { get; init; }
	public System.Collections.Immutable.ImmutableArray<string>? Tags { get; init; }
	
	public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
	{
		return base
			.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Subject)
			.Status.Add(Status)
		;
	}
	
    /// <summary>
    /// The space before the closing brace is added only when PrintMembers reports it wrote
    /// something, which this override always does.
    /// </summary>
    public override string ToString()
    {
		var builder = new System.Text.StringBuilder();
		builder.Append($"{nameof(TaskEntryJson)} {{");
		if (PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
		// The comma goes in only when the base record printed members, so the list never starts
		// with a stray separator.
		if (base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append($"{nameof(Account_Ref)} = ");
		builder.Append((object?)Account_Ref);
		builder.Append($", {nameof(Matter_Ref)} = ");
		builder.Append((object?)Matter_Ref);
		builder.Append($", {nameof(Subject)} = ");
		builder.Append((object?)Subject);
		builder.Append($", {nameof(Notes)} = ");
		builder.Append((object?)Notes);
		builder.Append($", {nameof(Status)} = ");
		builder.Append(Status.ToString());
		builder.Append($", {nameof(Due_Date)} = ");
		// Nullable value types print as an empty string when unset, so a missing due date, user,
		// contact or tag array leaves nothing after the equals sign.
		builder.Append(Due_Date.ToString());
		builder.Append($", {nameof(Assigned_To_Users)} = ");
		builder.Append(Assigned_To_Users.ToString());
		builder.Append($", {nameof(Assigned_To_Contacts)} = ");
		builder.Append(Assigned_To_Contacts.ToString());
		builder.Append($", {nameof(Tags)} = ");
		builder.Append(Tags.ToString());
		return true;
    }
}
