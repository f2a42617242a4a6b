/*
 * Holds one bank account read from or written to a BankAccount XML element: BSB, account name,
 * account number, who verified it and when, all kept as strings. Each property writes a readonly
 * backing field through an init accessor, so values are fixed once object initialization or a
 * with-expression ends. The record members below read those backing fields and chain to
 * DisplayRecord's version first, so a new field must be added to printing, hashing, equality and
 * the copy constructor together.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeCard;

[XmlRoot("BankAccount")]
public record BankAccount :
	DisplayRecord
{
	/// <summary>
	/// Returning this exact type makes equality fail against a DisplayRecord or any other record
	/// holding the same base values.
	/// </summary>
	protected override Type EqualityContract =>
		typeof(BankAccount);

	private readonly String BSB0;
	[XmlElement("BSB")]
	public String BSB
	{
		get => BSB0;
		init => BSB0 = value;
	}

	private readonly String AccountName0;
	[XmlElement("AccountName")]
	public String AccountName
	{
		get => AccountName0;
		init => AccountName0 = value;
	}

	private readonly String AccountNumber0;
	[XmlElement("AccountNumber")]
	public String AccountNumber
	{
		get => AccountNumber0;
		init => AccountNumber0 = value;
	}

	private readonly String VerifiedBy0;
	[XmlElement("VerifiedBy")]
	public String VerifiedBy
	{
		get => VerifiedBy0;
		init => VerifiedBy0 = value;
	}

	private readonly String DateVerified0;
	[XmlElement("DateVerified")]
	public String DateVerified
	{
		get => DateVerified0;
		init => DateVerified0 = value;
	}

	/// <summary>
	/// Gives text such as "BankAccount { BSB = a, AccountName = b, ... }"; the space before the
	/// closing brace is added because PrintMembers here returns true.
	/// </summary>
	public override String ToString()
	{
		StringBuilder Builder = new StringBuilder();
		Builder.Append("BankAccount");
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
		Builder.Append("BSB");
		Builder.Append(" = ");
		Builder.Append(this.BSB);
		Builder.Append(", ");
		Builder.Append("AccountName");
		Builder.Append(" = ");
		Builder.Append(this.AccountName);
		Builder.Append(", ");
		Builder.Append("AccountNumber");
		Builder.Append(" = ");
		Builder.Append(this.AccountNumber);
		Builder.Append(", ");
		Builder.Append("VerifiedBy");
		Builder.Append(" = ");
		Builder.Append(this.VerifiedBy);
		Builder.Append(", ");
		Builder.Append("DateVerified");
		Builder.Append(" = ");
		Builder.Append(this.DateVerified);
		return true;
	}

	/// <summary>
	/// Folds the base hash and each field in declaration order with the multiplier -1521134295, so
	/// records that Equals accepts field by field get equal hashes; a null field contributes 0.
	/// </summary>
	public override Int32 GetHashCode() =>
		(((((base.GetHashCode() * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this.BSB0)) * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this.AccountName0)) * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this.AccountNumber0)) * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this.VerifiedBy0)) * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this.DateVerified0));

	public virtual Boolean Equals(BankAccount Other) =>
		((Object)this == (Object)Other || (((((base.Equals((DisplayRecord)Other) && EqualityComparer<String>.Default.Equals(this.BSB0, Other.BSB0)) && EqualityComparer<String>.Default.Equals(this.AccountName0, Other.AccountName0)) && EqualityComparer<String>.Default.Equals(this.AccountNumber0, Other.AccountNumber0)) && EqualityComparer<String>.Default.Equals(this.VerifiedBy0, Other.VerifiedBy0)) && EqualityComparer<String>.Default.Equals(this.DateVerified0, Other.DateVerified0)));

	/// <summary>
	/// Used by with-expressions; field values are copied directly, so the strings are shared, which
	/// is harmless as strings are immutable.
	/// </summary>
	protected BankAccount(BankAccount Original) : base(Original)
	{
		this.BSB0 = Original.BSB0;
		this.AccountName0 = Original.AccountName0;
		this.AccountNumber0 = Original.AccountNumber0;
		this.VerifiedBy0 = Original.VerifiedBy0;
		this.DateVerified0 = Original.DateVerified0;
	}

	/// <summary>
	/// XmlSerializer needs a public parameterless constructor to build the record before filling
	/// its elements.
	/// </summary>
	public BankAccount()  : base()
	{
	}
}
