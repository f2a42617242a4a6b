/*
 * Company party record that adds one ESN string to PartyJsonBase and carries it through the text
 * form, equality, hash and copy constructor.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.CasePacer;



public record CompanyJson : PartyJsonBase
{
	public String? ESN { get; init; } // varchar(15)

	public override String ToString()
	{
		var builder = new StringBuilder();
		builder.Append(@"CompanyJson");
		builder.Append(@" { ");

		if (PrintMembers(builder))
			builder.Append(' ');

		builder.Append('}');
		return builder.ToString();
	}

	protected override Boolean PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(@", ");

		builder.Append(@"ESN = ");
		// A null ESN appends nothing, so the text then ends "ESN =  }".
		builder.Append((Object?)this.ESN);
		return true;
	}

	/// <summary>
	/// Mixes ESN's hash into the base hash, covering the same field that Equals compares.
	/// </summary>
	public override Int32 GetHashCode() => (base.GetHashCode() * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(this.ESN));
	public virtual Boolean Equals(CompanyJson? other) => ((Object)this) == other || (base.Equals(((PartyJsonBase?)other)) && EqualityComparer<String?>.Default.Equals(this.ESN, other.ESN));

	protected override Type EqualityContract { get => typeof(CompanyJson); }
	/// <summary>
	/// Copy constructor used by with-expressions: the base copies its state first, then ESN is
	/// assigned.
	/// </summary>
	protected CompanyJson(CompanyJson original) : base(original) => this.ESN = original.ESN;
}
