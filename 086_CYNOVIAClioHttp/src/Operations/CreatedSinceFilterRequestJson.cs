/*
 * Adds an optional created_since timestamp to the filter request body and to the debugger and
 * record output.
 */
using System.Dynamic;

namespace CYNOVIA.Clio.Http.Operations;

public record CreatedSinceFilterRequestJson : FilterRequestJson
{
	public DateTimeOffset? Created_Since { get; init; }

	#region Static methods

	public static CreatedSinceFilterRequestJson Create(
		DateTimeOffset? Created_Since) =>
			new() { Created_Since = Created_Since };

	#endregion

	#region Content methods

	protected override ExpandoObject? GetNextContent()
	{
		var content = base.GetNextContent();

		// Both conditions must hold: a null Created_Since or a null base content skips the
		// property. Either way the base content, possibly null, is returned, and the return value
		// of AddProperty is not used.
		if (Created_Since != default &&
			content != default)
		{
			content.AddProperty(Created_Since, "created_since");
		}

		return content;
	}

	#endregion

	#region DebuggerDisplay methods

	/// <summary>
	/// The value is added with Add rather than AddExpression, so no member name is passed.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(
		DisplayBuilder Builder) =>
			base.GetDebuggerDisplayBuilder(Builder).Data
				.Add(Created_Since);

	public override string ToString()
	{
		var builder = new StringBuilder();

		builder.Append(nameof(CreatedSinceFilterRequestJson));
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

		builder.Append("Created_Since = ");
		builder.Append(Created_Since);

		return true;
	}

	#endregion
}
