/*
 * Adds an optional document_version_id to the filter request body when Id has a value, and shows
 * Id in the debugger and record output.
 */
using System.Dynamic;

namespace CYNOVIA.Clio.Http.Operations;

public record DocumentVersionIdFilterRequestJson : FilterRequestJson
{
	public long? Id { get; init; }

	#region Create methods

	public static DocumentVersionIdFilterRequestJson Create(long? Id = default) =>
		new() { Id = Id };

	#endregion

	#region Content methods

	protected override ExpandoObject? GetNextContent()
	{
		var content = base.GetNextContent();

		// With Id null, the first base content is returned unchanged. Otherwise a second base call
		// supplies the content that receives the key, and a null from that call makes the result
		// null.
		if (Id != default)
		{
			content = base.GetNextContent()?
				.AddProperty(Id, "document_version_id");
		}

		return content;
	}

	#endregion

	#region DebuggerDisplay methods

	public override DisplayBuilder GetDebuggerDisplayBuilder(
		DisplayBuilder Builder) =>
			base.GetDebuggerDisplayBuilder(Builder).Id
				.Add(Id);

	public override string ToString()
	{
		var builder = new StringBuilder();

		builder.Append(nameof(DocumentVersionIdFilterRequestJson));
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

		builder.Append("Id = ");
		builder.Append(Id);

		return true;
	}

	#endregion
}
