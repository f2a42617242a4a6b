/*
 * Carries version metadata read from a Version XML element: base version, record, user, firm and
 * modifying-user ids, last update, status and instance GUID, each held as a string. Those eight
 * values live in readonly backing fields set through init accessors, and the printing, hashing,
 * equality and copy members below read them directly after deferring to DisplayRecord. VersionNum
 * alone is an auto-property and appears in none of those members.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeCard;

[XmlRoot("Version")]
public record Version :
	DisplayRecord
{
	/// <summary>
	/// Pins equality to this exact type so a Version never equals a different record type with
	/// matching base values.
	/// </summary>
	protected override Type EqualityContract =>
		typeof(Version);

	private readonly String BaseVersion0;
	[XmlElement("BaseVersion")]
	public String BaseVersion
	{
		get => BaseVersion0;
		init => BaseVersion0 = value;
	}

	private readonly String RecordId0;
	[XmlElement("RecordId")]
	public String RecordId
	{
		get => RecordId0;
		init => RecordId0 = value;
	}

	private readonly String UserId0;
	[XmlElement("UserId")]
	public String UserId
	{
		get => UserId0;
		init => UserId0 = value;
	}

	private readonly String FirmId0;
	[XmlElement("FirmId")]
	public String FirmId
	{
		get => FirmId0;
		init => FirmId0 = value;
	}

	private readonly String LastUpdate0;
	[XmlElement("LastUpdate")]
	public String LastUpdate
	{
		get => LastUpdate0;
		init => LastUpdate0 = value;
	}

	private readonly String Status0;
	[XmlElement("Status")]
	public String Status
	{
		get => Status0;
		init => Status0 = value;
	}

	private readonly String InstanceGuid0;
	[XmlElement("InstanceGuid")]
	public String InstanceGuid
	{
		get => InstanceGuid0;
		init => InstanceGuid0 = value;
	}

	private readonly String ModifiedUserId0;
	[XmlElement("ModifiedUserId")]
	public String ModifiedUserId
	{
		get => ModifiedUserId0;
		init => ModifiedUserId0 = value;
	}

	/// <summary>
	/// Nullable and serialized like the rest, but left out of ToString, GetHashCode and Equals, so
	/// two Versions differing only here compare equal and hash alike.
	/// </summary>
	[XmlElement("VersionNum")]
	public String? VersionNum { get; init; }

	public override String ToString()
	{
		StringBuilder Builder = new StringBuilder();
		Builder.Append("Version");
		Builder.Append(" {");
		if (PrintMembers(Builder))
			Builder.Append(' ');
		Builder.Append('}');
		return Builder.ToString();
	}

	/// <summary>
	/// Lists the eight backing-field values in declaration order after any base members, a null
	/// value printing as nothing after " = "; it returns true, so ToString closes with " }".
	/// </summary>
	protected override Boolean PrintMembers(StringBuilder Builder)
	{
		if (base.PrintMembers(Builder))
			Builder.Append(", ");
		Builder.Append("BaseVersion");
		Builder.Append(" = ");
		Builder.Append(this.BaseVersion);
		Builder.Append(", ");
		Builder.Append("RecordId");
		Builder.Append(" = ");
		Builder.Append(this.RecordId);
		Builder.Append(", ");
		Builder.Append("UserId");
		Builder.Append(" = ");
		Builder.Append(this.UserId);
		Builder.Append(", ");
		Builder.Append("FirmId");
		Builder.Append(" = ");
		Builder.Append(this.FirmId);
		Builder.Append(", ");
		Builder.Append("LastUpdate");
		Builder.Append(" = ");
		Builder.Append(this.LastUpdate);
		Builder.Append(", ");
		Builder.Append("Status");
		Builder.Append(" = ");
		Builder.Append(this.Status);
		Builder.Append(", ");
		Builder.Append("InstanceGuid");
		Builder.Append(" = ");
		Builder.Append(this.InstanceGuid);
		Builder.Append(", ");
		Builder.Append("ModifiedUserId");
		Builder.Append(" = ");
		Builder.Append(this.ModifiedUserId);
		return true;
	}

	/// <summary>
	/// Each step multiplies the running hash by -1521134295 and adds the next field's hash, so the
	/// result depends on field order as well as values.
	/// </summary>
	public override Int32 GetHashCode() =>
		(((((((base.GetHashCode() * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this.BaseVersion0)) * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this.RecordId0)) * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this.UserId0)) * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this.FirmId0)) * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this.LastUpdate0)) * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this.Status0)) * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this.InstanceGuid0)) * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this.ModifiedUserId0);

	/// <summary>
	/// Short-circuits on the same reference, then requires base equality and each of the eight
	/// fields to match ordinally through the default string comparer.
	/// </summary>
	public virtual Boolean Equals(Version Other) =>
		((Object)this == (Object)Other || (((((((base.Equals((DisplayRecord)Other) && EqualityComparer<String>.Default.Equals(this.BaseVersion0, Other.BaseVersion0)) && EqualityComparer<String>.Default.Equals(this.RecordId0, Other.RecordId0)) && EqualityComparer<String>.Default.Equals(this.UserId0, Other.UserId0)) && EqualityComparer<String>.Default.Equals(this.FirmId0, Other.FirmId0)) && EqualityComparer<String>.Default.Equals(this.LastUpdate0, Other.LastUpdate0)) && EqualityComparer<String>.Default.Equals(this.Status0, Other.Status0)) && EqualityComparer<String>.Default.Equals(this.InstanceGuid0, Other.InstanceGuid0)) && EqualityComparer<String>.Default.Equals(this.ModifiedUserId0, Other.ModifiedUserId0));

	/// <summary>
	/// Runs for with-expressions; the eight fields are copied here, with the base part copied first
	/// through DisplayRecord.
	/// </summary>
	protected Version(Version Original) : base(Original)
	{
		this.BaseVersion0 = Original.BaseVersion0;
		this.RecordId0 = Original.RecordId0;
		this.UserId0 = Original.UserId0;
		this.FirmId0 = Original.FirmId0;
		this.LastUpdate0 = Original.LastUpdate0;
		this.Status0 = Original.Status0;
		this.InstanceGuid0 = Original.InstanceGuid0;
		this.ModifiedUserId0 = Original.ModifiedUserId0;
	}

	/// <summary>
	/// The public parameterless constructor lets XmlSerializer create an instance before setting
	/// its elements.
	/// </summary>
	public Version()  : base()
	{
	}
}
