/*
 * Adds a typed Data payload to the common response record, so one response shape can carry any
 * result type.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.Tallerel;

public record ResponseJson<TData> : ResponseJson
{
	/// <summary>
	/// Starts as the default for TData, so for reference types it stays null until it is set or
	/// read from input.
	/// </summary>
	public TData Data { get; init; } = default!;

	public ResponseJson() { }

	public override string ToString()
	{
		var sb = new StringBuilder();
		// Prints the bare name ResponseJson without the type argument, so a typed response prints
		// like the plain one apart from the trailing Data member.
		sb.Append(@"ResponseJson");
		sb.Append(@" { ");
		if (this.PrintMembers(sb))
			sb.Append(@" ");
		sb.Append('}');
		return sb.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(@", ");
		builder.Append(@"Data = ");
		builder.Append((object?)this.Data);
		return true;
	}

	// Methods
	public override int GetHashCode() => base.GetHashCode() * -1521134295 + EqualityComparer<TData>.Default.GetHashCode(this.Data!);

	public virtual bool Equals(ResponseJson<TData>? other) => ReferenceEquals(this, other) || base.Equals((ResponseJson?)other) && EqualityComparer<TData>.Default.Equals(this.Data, other.Data);

	/// <inheritdoc />
	protected override System.Type EqualityContract => typeof(ResponseJson<TData>);

	/// <summary>Initializes a new instance of the <see cref="ResponseJson{T}" /> record.</summary>
	/// <param name="original">The original.</param>
	protected ResponseJson(ResponseJson<TData> original) : base(original) => this.Data = original.Data;
}
