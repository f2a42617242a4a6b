/*
 * Immutable record for one team in the user's team list, keyed by a long, with a name and a UUID.
 * The debugger display adds the name. ToString and PrintMembers print both fields in record layout
 * after the base's members.
 */
namespace UniversalMigrator.Connectivity.Lawcus;

public record DashboardJsonPropsUserTeam
	: JsonRecord<long>
{
	private readonly string Name_;
	private readonly string Uuid_;

	public string Name { get => Name_; init => Name_ = value; }
	public string Uuid { get => Uuid_; init => Uuid_ = value; }

	/// <summary>
	/// The team name goes into the Data part of the base's display builder.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Name);

	/// <remarks>
	/// Overriding <see cref="Object.ToString()"/>
	/// degrades any debug info on visualizers.
	/// </remarks>
	public override string ToString()
	{
		var builder = new StringBuilder();

		builder.Append(nameof(DashboardJsonPropsUserTeam));
		builder.Append(" { ");

		if (PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');

		return builder.ToString();
	}

	/// <summary>
	/// A comma is added only when the base printed members, which keeps the output at "Name = ...,
	/// Uuid = ..." when it printed none.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append(nameof(Name));
		builder.Append(" = ");
		builder.Append(Name);
		builder.Append(", ");

		builder.Append(nameof(Uuid));
		builder.Append(" = ");
		builder.Append(Uuid);

		return true;
	}
}
