/*
 * Immutable record for the props section of the dashboard, holding one User object and printing it
 * in record layout through ToString and PrintMembers.
 */
namespace UniversalMigrator.Connectivity.Lawcus;

public record DashboardJsonProps
	: JsonRecord
{
	private readonly DashboardJsonPropsUser User_;

	public DashboardJsonPropsUser User { get => User_; init => User_ = value; }

	/// <remarks>
	/// Overriding <see cref="Object.ToString()"/>
	/// degrades any debug info on visualizers.
	/// </remarks>
	public override string ToString()
	{
		var builder = new StringBuilder();

		builder.Append(nameof(DashboardJsonProps));
		builder.Append(" { ");

		// PrintMembers here always returns true, so a space always comes before the closing brace.
		if (PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');

		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append(nameof(User));
		builder.Append(" = ");
		builder.Append(User);

		return true;
	}
}
