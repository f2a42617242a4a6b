using System.Collections.Immutable;
using System.Text;

namespace UniversalMigrator.Extract.Folder;

/// <summary>
/// Represents a <see cref="StringValueSource"/> that gets a value from specific fields.
/// </summary>
public record FieldStringValueSource : StringValueSource
{
	/// <summary>
	/// Gets fields that should be used when obtaining the value.
	/// </summary>
	public ImmutableArray<StringFieldName>? Fields { get; init; }
	/// <inheritdoc/>
	public override string? GetValue(ExtractorActionContext Context)
	=> Context.Context.GetRequiredField(Fields);
	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Fields);
	/// <inheritdoc/>
	protected override bool PrintMembers(StringBuilder builder)
	{
		// A separator is needed only when the base type printed members of its own.
		if (base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append("Fields = ");
		// Fields is a nullable array, so an unset value prints as an empty string.
		builder.Append(Fields.ToString());
		return true;
	}
}
