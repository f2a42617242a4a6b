/*
 * Carries the logger name and isolation mode that LogProvider passes to each LogFactory. Name
 * defaults to an empty string.
 */
namespace Framework;

using System.Text;

public record LogFactoryArgs:
	DisplayRecord
{
#region Properties
	public string              Name      { get; init; } = "";
	public LogFactoryIsolation Isolation { get; init; }
#endregion

#region Methods
	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append(nameof(LogFactoryArgs));
		builder.Append(" { ");
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}
		// Name goes through Append(object), so a null Name appends nothing after "Name = ".
		builder.Append($"{nameof(Name)} = "); builder.Append((object?)Name);
		// Isolation is formatted through interpolation, which writes the enum member's name.
		builder.Append($", {nameof(Isolation)} = "); builder.Append($"{Isolation}");
		return true;
	}
#endregion
}
