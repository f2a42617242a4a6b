using System.Text;

namespace UniversalMigrator.Extract.Folder;

/// <summary>
/// Represents a <see cref="StringValueSource"/> that gets a value incrementally.
/// </summary>
public record IncrementingStringValueSource : StringValueSource
{
	/// <summary>
	/// Gets the start value of the incrementing counter.
	/// </summary>
	public long Start { get; init; } = 1;
	/// <summary>
	/// Gets the current offset of the incrementing counter.
	/// </summary>
	public long Offset { get; private set; } = 0;
	/// <inheritdoc/>
	public override string? GetValue(ExtractorActionContext Context)
	{
		// Offset advances on every call, and the value is read before the increment, so with the
		// default Start of 1 the calls return "1", "2", "3".
		long Value = Offset++;
		// The counter lives in this instance; a record copy made with a with expression starts
		// from the copied Offset and counts on its own from there.
		long Actual = Start + Value;
		return $"{Actual}";
	}
	/// <inheritdoc/>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append(nameof(Start));
		builder.Append(" = ");
		builder.Append(Start.ToString());
		builder.Append(", ");
		builder.Append(nameof(Offset));
		builder.Append(" = ");
		builder.Append(Offset.ToString());
		return true;
	}
}
