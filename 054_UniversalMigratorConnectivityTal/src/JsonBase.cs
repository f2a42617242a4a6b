/*
 * Declares two pass-through records, one generic and one not, that sit between the serialized
 * models and JsonRecord. Each forwards printing, hashing and equality to its base and adds no
 * state of its own. ProjectReportItemJson builds on the generic form with long, while the
 * response, column and version records use the plain one.
 */
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Tallerel;

/// <summary>
/// Any type argument is passed straight to JsonRecord&lt;T&gt;; nothing here constrains it or uses
/// it.
/// </summary>
public record JsonBase<T> : JsonRecord<T>
{
	//Methods
	public override string ToString()
	{
		var sb = new StringBuilder();
		// The printed name leaves out the type argument, so JsonBase<long> and JsonBase both print
		// as JsonBase { ... }.
		sb.Append(@"JsonBase");
		sb.Append(@" { ");
		if (this.PrintMembers(sb))
			sb.Append(@" ");
		sb.Append('}');
		return sb.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);

	public override int GetHashCode() => base.GetHashCode();

	public virtual bool Equals(JsonBase<T>? other) => ReferenceEquals(this, other) || base.Equals((JsonRecord<T>?)other);

	/// <inheritdoc />
	protected override System.Type EqualityContract => typeof(JsonBase<T>);

	/// <summary>Initializes a new instance of the <see cref="JsonBase{T}" /> record.</summary>
	/// <param name="original">The original.</param>
	protected JsonBase(JsonBase<T> original) : base(original) { }

	public JsonBase() { }
}

public record JsonBase : JsonRecord
{
	//Methods
	public override string ToString()
	{
		var sb = new StringBuilder();
		sb.Append(@"JsonBase");
		sb.Append(@" { ");
		if (this.PrintMembers(sb))
			sb.Append(@" ");
		sb.Append('}');
		return sb.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);

	public override int GetHashCode() => base.GetHashCode();

	public virtual bool Equals(JsonBase? other) => ReferenceEquals(this, other) || base.Equals((JsonRecord?)other);

	/// <inheritdoc />
	protected override System.Type EqualityContract => typeof(JsonBase);

	/// <summary>Initializes a new instance of the <see cref="JsonBase" /> record.</summary>
	/// <param name="original">The original.</param>
	protected JsonBase(JsonBase original) : base(original) { }

	public JsonBase() { }
}
