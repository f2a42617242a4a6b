/*
 * Maps a RegOffice XML element whose only value is the SameAsStreetAddress string, with record
 * printing, hashing, equality and copying that chain to DisplayRecord before handling that one
 * field.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeCard;

[XmlRoot("RegOffice")]
public record RegOffice :
	DisplayRecord
{
	protected override Type EqualityContract =>
		typeof(RegOffice);

	private readonly String SameAsStreetAddress0;
	[XmlElement("SameAsStreetAddress")]
	public String SameAsStreetAddress
	{
		get => SameAsStreetAddress0;
		init => SameAsStreetAddress0 = value;
	}

	public override String ToString()
	{
		StringBuilder Builder = new StringBuilder();
		Builder.Append("RegOffice");
		Builder.Append(" {");
		if (PrintMembers(Builder))
			Builder.Append(' ');
		Builder.Append('}');
		return Builder.ToString();
	}

	protected override Boolean PrintMembers(StringBuilder Builder)
	{
		if (base.PrintMembers(Builder))
			Builder.Append(", ");
		Builder.Append("SameAsStreetAddress");
		Builder.Append(" = ");
		Builder.Append(this.SameAsStreetAddress);
		return true;
	}

	/// <summary>
	/// Combines the base hash with the field's hash, which is 0 when it is null, using the same
	/// multiplier as the other records.
	/// </summary>
	public override Int32 GetHashCode() =>
		((base.GetHashCode() * -1521134295) + EqualityComparer<String>.Default.GetHashCode(this.SameAsStreetAddress0));

	public virtual Boolean Equals(RegOffice Other) =>
		((Object)this == (Object)Other || (base.Equals((DisplayRecord)Other) && EqualityComparer<String>.Default.Equals(this.SameAsStreetAddress0, Other.SameAsStreetAddress0)));

	/// <summary>
	/// Called by with-expressions; the base part is copied by DisplayRecord's constructor first.
	/// </summary>
	protected RegOffice(RegOffice Original) : base(Original)
	{
		this.SameAsStreetAddress0 = Original.SameAsStreetAddress0;
	}

	public RegOffice()  : base()
	{
	}
}
