/*
 * Immutable record for the user in the dashboard props, keyed by a long through JsonRecord<long>,
 * with email, first and last name and an optional team list. The debugger display adds the email
 * to the base's data. ToString builds the record-style text from PrintMembers, which lists every
 * field after the base's members.
 */
namespace UniversalMigrator.Connectivity.Lawcus;

public record DashboardJsonPropsUser
	: JsonRecord<long>
{
	private readonly string Email_;
	private readonly string First_Name_;
	private readonly string Last_Name_;
	private readonly ImmutableArray<DashboardJsonPropsUserTeam>? Teams_;

	public string Email { get => Email_; init => Email_ = value; }
	public string First_Name { get => First_Name_; init => First_Name_ = value; }
	public string Last_Name { get => Last_Name_; init => Last_Name_ = value; }
	public ImmutableArray<DashboardJsonPropsUserTeam>? Teams { get => Teams_; init => Teams_ = value; }

	/// <summary>
	/// Email goes into the Data part of the display that the base builder returns.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Email);

	/// <remarks>
	/// Overriding <see cref="Object.ToString()"/>
	/// degrades any debug info on visualizers.
	/// </remarks>
	public override string ToString()
	{
		var builder = new StringBuilder();

		builder.Append(nameof(DashboardJsonPropsUser));
		builder.Append(" { ");

		if (PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');

		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append(nameof(Email));
		builder.Append(" = ");
		builder.Append(Email);
		builder.Append(", ");

		builder.Append(nameof(First_Name));
		builder.Append(" = ");
		builder.Append(First_Name);
		builder.Append(", ");

		builder.Append(nameof(Last_Name));
		builder.Append(" = ");
		builder.Append(Last_Name);
		builder.Append(", ");

		builder.Append(nameof(Teams));
		builder.Append(" = ");
		// Teams is a nullable ImmutableArray, so when no list was set, ToString on it yields an
		// empty string rather than throwing.
		builder.Append(Teams.ToString());

		return true;
	}
}
