/*
 * Extends the common response record with a list of invoice groups, and adds that list to its
 * printing, hashing, equality and copying.
 */
using System.Collections.Immutable;
using System.Text;

namespace UniversalMigrator.Connectivity.Tallerel;

public record InvoiceGroupResponseJson : ResponseJson
{
	public ImmutableList<InvoiceGroupJson> GroupedInvoices { get; init; }

	/// <summary>
	/// Starts with an empty list rather than null, so callers can enumerate GroupedInvoices on a
	/// fresh instance without a null check.
	/// </summary>
	public InvoiceGroupResponseJson() => this.GroupedInvoices = [];

	public override string ToString()
	{
		var sb = new StringBuilder();
		sb.Append(@"InvoiceGroupResponseJson");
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
		builder.Append(@"GroupedInvoices = ");
		builder.Append((object?)this.GroupedInvoices);
		return true;
	}

	// Methods
	public override int GetHashCode() => base.GetHashCode() * -1521134295 + EqualityComparer<ImmutableList<InvoiceGroupJson>>.Default.GetHashCode(this.GroupedInvoices);

	/// <summary>
	/// The list is compared with the default comparer for ImmutableList, which is reference
	/// identity. Only records that share one list instance compare equal, such as a record and a
	/// copy made from it with a with expression.
	/// </summary>
	public virtual bool Equals(InvoiceGroupResponseJson? other) => ReferenceEquals(this, other) || base.Equals((ResponseJson?)other) && EqualityComparer<ImmutableList<InvoiceGroupJson>>.Default.Equals(this.GroupedInvoices, other.GroupedInvoices);

	/// <inheritdoc />
	protected override System.Type EqualityContract => typeof(InvoiceGroupResponseJson);

	/// <summary>Initializes a new instance of the <see cref="InvoiceGroupResponseJson" /> record.</summary>
	/// <param name="original">The original.</param>
	protected InvoiceGroupResponseJson(InvoiceGroupResponseJson original) : base(original) => this.GroupedInvoices = original.GroupedInvoices;
}
