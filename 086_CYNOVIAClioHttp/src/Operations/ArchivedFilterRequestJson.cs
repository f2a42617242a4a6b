/*
 * Adds an archived flag to the filter request body, but only when the base filter produces
 * content. The same flag also appears in the debugger display and the record text.
 */
using System.Dynamic;

namespace CYNOVIA.Clio.Http.Operations;

public record ArchivedFilterRequestJson : FilterRequestJson
{
	public bool Archived { get; init; }

	#region Static methods

	public static ArchivedFilterRequestJson Create(bool Archived) =>
		new() { Archived = Archived };

	#endregion

	#region Content methods

	protected override ExpandoObject? GetNextContent()
	{
		var content = base.GetNextContent();

		if (content == default)
			return default;

		// Archived goes through BoolString before it is added under the key "archived".
		// AddProperty takes the value first and the key second.
		return content.AddProperty(Archived.BoolString(), "archived");
	}

	#endregion

	#region DebuggerDisplay methods

	public override DisplayBuilder GetDebuggerDisplayBuilder(
		DisplayBuilder Builder) =>
			base.GetDebuggerDisplayBuilder(Builder).Data
				.AddExpression(Archived, nameof(Archived));

	public override string ToString()
	{
		var builder = new StringBuilder();

		builder.Append(nameof(ArchivedFilterRequestJson));
		builder.Append(" { ");

		if (PrintMembers(builder))
			builder.Append(' ');

		builder.Append('}');

		return builder.ToString();
	}

	/// <summary>
	/// Always returns true, so ToString puts a space before the closing brace.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append("Archived = ");
		builder.Append(Archived);

		return true;
	}

	#endregion
}
