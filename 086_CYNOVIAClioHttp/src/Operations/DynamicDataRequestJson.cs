/*
 * Builds a request body that nests an arbitrary payload under a single "data" key, turning the
 * payload into an ExpandoObject when the request is created.
 */
using System.Dynamic;

namespace CYNOVIA.Clio.Http.Operations;

public record DynamicDataRequestJson : RequestJson
{
	public ExpandoObject Data { get; init; }

	protected override ExpandoObject GetNextContent()
	{
		var content = default(ExpandoObject);

		// A null Data yields null content rather than an object with an empty "data" entry.
		if (Data != default)
			content = new ExpandoObject().AddProperty(Data, "data");

		return content;
	}

	#region Static methods

	public static DynamicDataRequestJson Create(object? Request)
	{
		var data = default(ExpandoObject);

		// Custom content is checked first, so its GetContent result is used in place of merging
		// the object's members. A null Request leaves Data null.
		if (Request is ICustomContent<ExpandoObject> customContent)
			data = customContent.GetContent();

		else if (Request != default)
			data = new ExpandoObject().Merge(Request);

		return new()
		{
			Data = data
		};
	}

	public static DynamicDataRequestJson Empty() => new();

	#endregion

	#region DebuggerDisplay methods

	public override string ToString()
	{
		var builder = new StringBuilder();

		builder.Append(nameof(DynamicDataRequestJson));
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

		builder.Append("Data = ");
		builder.Append(Data);

		return true;
	}

	#endregion
}
