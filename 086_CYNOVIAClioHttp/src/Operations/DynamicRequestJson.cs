/*
 * Builds a request body directly from an arbitrary object as an ExpandoObject, and GetNextContent
 * returns it as is with no wrapping key. When the request object is null, a fallback overload
 * merges several candidate objects into one body instead.
 */
using System.Data;
using System.Dynamic;

namespace CYNOVIA.Clio.Http.Operations;

public record DynamicRequestJson : RequestJson
{
	public ExpandoObject Content { get; init; }

	protected override ExpandoObject GetNextContent() => Content;

	#region Static methods

	public static DynamicRequestJson Create(
		object? Request,
		IEnumerable<object?>? IfNull)
	{
		var request = default(DynamicRequestJson);

		if (Request != default)
		{
			request = Create(Request);
		}
		else
		{
			// Each non-null IfNull item is wrapped by Create, and the wrappers are combined by
			// RequestJsonExtensions.Merge. That result is then wrapped once more by the
			// single-argument Create.
			request = Create(RequestJsonExtensions.Merge(IfNull
				.EmptyIfNull()
				.WhereIsNotNull()
				.Select(x => Create(x))));
		}

		return request;
	}

	public static DynamicRequestJson Create(object? Request)
	{
		var content = default(ExpandoObject);

		if (Request is ICustomContent<ExpandoObject> customContent)
			content = customContent.GetContent();

		else if (Request != default)
			content = new ExpandoObject().Merge(Request);

		return new()
		{
			Content = content
		};
	}

	public static DynamicRequestJson Empty() => new();

	#endregion

	#region DebuggerDisplay methods

	public override string ToString()
	{
		var builder = new StringBuilder();

		builder.Append(nameof(DynamicRequestJson));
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

		builder.Append("Content = ");
		builder.Append(Content);

		return true;
	}

	#endregion
}
