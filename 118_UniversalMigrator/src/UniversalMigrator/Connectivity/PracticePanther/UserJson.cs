/*
 * Holds one PracticePanther user as a serializable record with an active flag, name parts and
 * email, all set only at initialization. The debugger summary shows the email, the display name as
 * a suffix and the active flag as an enabled state. ToString lists every property after the
 * JsonBase members.
 */
namespace UniversalMigrator.Connectivity.PracticePanther;

[System.Serializable]
public record UserJson : JsonBase
{
	public bool Is_Active { get; init; }
	public string? Display_Name { get; init; }
	public string? First_Name { get; init; }
	public string? Middle_Name { get; init; }
	public string? Last_Name { get; init; }
	public string? Email { get; init; }
	
	public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
	{
		return base
			.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Email)
			.Postfix.Add(Display_Name)
			.Status.IsEnabled(Is_Active)
		;
	}
	
    public override string ToString()
    {
		var builder = new System.Text.StringBuilder();
		builder.Append($"{nameof(UserJson)} {{");
		if (PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
		// The separator is written only when JsonBase printed something, keeping the output free
		// of a leading comma.
		if (base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append($"{nameof(Is_Active)} = ");
		builder.Append(Is_Active.ToString());
		builder.Append($", {nameof(Display_Name)} = ");
		// A null name appends nothing, leaving only its label in the output.
		builder.Append((object?)Display_Name);
		builder.Append($", {nameof(First_Name)} = ");
		builder.Append((object?)First_Name);
		builder.Append($", {nameof(Middle_Name)} = ");
		builder.Append((object?)Middle_Name);
		builder.Append($", {nameof(Last_Name)} = ");
		builder.Append((object?)Last_Name);
		builder.Append($", {nameof(Email)} = ");
		builder.Append((object?)Email);
		return true;
    }
}
