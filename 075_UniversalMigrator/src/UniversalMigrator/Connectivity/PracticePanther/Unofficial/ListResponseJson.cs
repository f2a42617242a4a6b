using System.Diagnostics;
using System.Text;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;
/// <summary>
/// Represents a response for a request to list data returning <c>TJson</c>
/// </summary>
[DebuggerDisplay("{GetDebuggerDisplay(),nq}", Name = nameof(ListResponseJson<TJson>))]
public record ListResponseJson<TJson> : DisplayRecord{
	/// <summary>
	/// Gets a list of the returned <c>TJson</c> values
	/// </summary>
	public ImmutableList<TJson> Data { get; init; } = [];
	/// <summary>
	/// Gets a value indicating the total number of unpaginated records
	/// </summary>
	public int Total { get; init; }
	/// <summary>
	/// Gets a value indicating the aggregate results
	/// </summary>
	public object AggregateResults { get; init; } = default!;
	/// <summary>
	/// Gets a value indicating the errors
	/// </summary>
	public object Errors { get; init; } = default!;
	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Only the unpaginated Total goes into the debugger display, not the page contents, so a
		// large Data list doesn't flood the debugger view.
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Total);
	}

	/// <inheritdoc />
	public override string ToString()
	{
		var builder = new StringBuilder();
		// nameof on a generic type yields the name without type arguments, so every instantiation
		// prints as "ListResponseJson { ... }".
		builder.Append(nameof(ListResponseJson<TJson>));
		builder.Append(" { ");

		if (PrintMembers(builder))
			builder.Append(' ');

		builder.Append('}');
		return builder.ToString();
	}

	/// <inheritdoc />
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append("Data = ");
		// StringBuilder.Append(object) calls the list's own ToString, which prints its type name
		// rather than the elements; the list contents do not show up here.
		builder.Append(this.Data);
		builder.Append(", Total = ");
		builder.Append(this.Total.ToString());
		builder.Append(", AggregateResults = ");
		// AggregateResults and Errors are untyped objects from the response; Append writes nothing
		// for null, so an absent value shows as an empty field.
		builder.Append(this.AggregateResults);
		builder.Append(", Errors = ");
		builder.Append(this.Errors);
		return true;
	}
}
