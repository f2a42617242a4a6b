/*
 * Firm party record that extends PartyJsonBase with a nullable AcquisitionDate and carries it
 * through the text form, hash, equality and copying.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.CasePacer;
public record FirmJson : PartyJsonBase, IAcquisitionDate
{
	public DateTimeOffset? AcquisitionDate { get; init; } // DATETIMEOFFSET

	public override String ToString()
	{
		var builder = new StringBuilder();
		builder.Append(@"FirmJson");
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

		builder.Append(@"AcquisitionDate = ");
		// Nullable ToString returns an empty string when AcquisitionDate is null, so the output
		// ends "AcquisitionDate =  }".
		builder.Append(AcquisitionDate.ToString());
		return true;
	}

	public override Int32 GetHashCode() => (base.GetHashCode() * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(this.AcquisitionDate));
	/// <summary>
	/// DateTimeOffset equality compares instants, so acquisition dates of 10:00+02:00 and
	/// 08:00+00:00 are equal.
	/// </summary>
	public virtual Boolean Equals(FirmJson? other) => ((Object)this) == other || (base.Equals(((PartyJsonBase?)other)) && EqualityComparer<DateTimeOffset?>.Default.Equals(this.AcquisitionDate, other.AcquisitionDate));

	protected override Type EqualityContract { get => typeof(FirmJson); }
	protected FirmJson(FirmJson original) : base(original) => this.AcquisitionDate = original.AcquisitionDate;
}
