/*
 * Immutable record for the dashboard data, holding one Props object and printing itself in the
 * usual record layout through a hand-written ToString and PrintMembers.
 */
namespace UniversalMigrator.Connectivity.Lawcus;

public record DashboardJson
	: JsonRecord
{
	private readonly DashboardJsonProps Props_;

	public DashboardJsonProps Props { get => Props_; init => Props_ = value; }

	/// <remarks>
	/// Overriding <see cref="Object.ToString()"/>
	/// degrades any debug info on visualizers.
	/// </remarks>
	public override string ToString()
	{
		var builder = new StringBuilder();

		builder.Append(nameof(DashboardJson));
		builder.Append(" { ");

		if (PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');

		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		// The base record's members print first, and a comma follows only when the base printed
		// something.
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append(nameof(Props));
		builder.Append(" = ");
		builder.Append(Props);

		return true;
	}
}
