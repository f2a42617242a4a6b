using System.Text;

namespace UniversalMigrator.Connectivity.Lawcus;

/// <summary>
/// 	<para>
/// 		Represents a JSON callback response from a <see cref="ApiClient.GetMatterStageAsync(long, CancellationToken)"/>
/// 		request.
/// 	</para>
/// </summary>
/// <remarks>
/// 	<para>
/// 		This is not a comprehensive list of the available properties.
/// 	</para>
/// </remarks>
public record MatterStageJson : JsonBase<long>
{
	public required string? Name { get; init; }
	/// <summary>
	/// Adds the stage name to the data part of the debugger display built by the base record; a
	/// null name is passed on to Data.Add as it is.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Name);
	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append($"{GetType().Name} {{");
		if (PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}
	/// <summary>
	/// Base members are written first, with a comma only if any were written; always returns true
	/// so ToString adds the closing space.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(',');
		builder.Append($""" Name = {Name}""");
		return true;
	}
}
