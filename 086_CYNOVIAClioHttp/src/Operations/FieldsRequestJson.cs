/*
 * Adds a fields selector to the request body and shows it in the debugger and record output. The
 * selector comes either from a given string or from a JSON type through FieldExtractor.Default.
 */
using CYNOVIA.Clio.Http.Fields;
using System.Dynamic;

namespace CYNOVIA.Clio.Http.Operations;

public record FieldsRequestJson : RequestJson
{
	/// <summary>
	/// Starts as an empty string, so a request built with new() and no Fields still sends an empty
	/// fields value when base content exists.
	/// </summary>
	public string Fields { get; init; } = "";

	#region Static methods

	public static FieldsRequestJson Create(string Fields) =>
		new() { Fields = Fields };

	public static FieldsRequestJson Create<TJson>() =>
		new() { Fields = FieldExtractor.Default.Extract<TJson>() };

	#endregion

	#region Content methods

	protected override ExpandoObject? GetNextContent()
	{
		var content = base.GetNextContent();

		if (content == default)
			return default;

		return content.AddProperty(Fields, "fields");
	}

	#endregion

	#region DebuggerDisplay methods

	public override DisplayBuilder GetDebuggerDisplayBuilder(
		DisplayBuilder Builder) =>
			base.GetDebuggerDisplayBuilder(Builder).Data
				.Add(Fields);

	public override string ToString()
	{
		var builder = new StringBuilder();

		builder.Append(nameof(FieldsRequestJson));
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

		builder.Append("Fields = ");
		builder.Append(Fields);

		return true;
	}

	#endregion
}
