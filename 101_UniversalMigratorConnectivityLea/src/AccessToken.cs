/*
 * Carries the credential set exchanged with the remote services as a data contract: three required
 * GUID identifiers, a required version string, and optional metadata XML and token text. Equality,
 * hashing and text output are written by hand and handle the DisplayRecord base members before its
 * own six fields, so base and derived parts must stay in step.
 */
using System.Runtime.Serialization;
using System.Text;
namespace UniversalMigrator.Connectivity.LeapDesktop;

[DataContract(Namespace = "http://schemas.datacontract.org/2004/07/OfficeExpress.Contracts.DataContracts")]
public record AccessToken : DisplayRecord
{
	private readonly string _AppVersion;
	private readonly Guid _FirmId;
	private readonly Guid _InstanceId;
	private readonly string _MetaInfoXml;
	private readonly string _Token;
	private readonly Guid _UserId;

	/// <summary>
	/// IsRequired makes the data contract serializer reject a payload that lacks this member;
	/// MetaInfoXml and Token are the only two members allowed to be absent.
	/// </summary>
	[DataMember(IsRequired = true)]
	public string AppVersion
	{
		get { return _AppVersion; }
		init { _AppVersion = value; }
	}
	[DataMember(IsRequired = true)]
	public Guid FirmId
	{
		get { return _FirmId; }
		init { _FirmId = value; }
	}
	[DataMember(IsRequired = true)]
	public Guid InstanceId
	{
		get { return _InstanceId; }
		init { _InstanceId = value; }
	}
	[DataMember(IsRequired = false)]
	public string MetaInfoXml
	{
		get { return _MetaInfoXml; }
		init { _MetaInfoXml = value; }
	}
	[DataMember(IsRequired = false)]
	public string Token
	{
		get { return _Token; }
		init { _Token = value; }
	}
	[DataMember(IsRequired = true)]
	public Guid UserId
	{
		get { return _UserId; }
		init { _UserId = value; }
	}

	/// <summary>
	/// Only Token is added to the debugger view, after whatever the base builder contributes.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Token);
	}

	/// <summary>
	/// The result is a fixed prefix string, then the members inside braces, with a space on each
	/// side only when PrintMembers reports that it wrote something.
	/// </summary>
	public override string ToString()
	{
		var Text = new StringBuilder();
		Text.Append("#lang box/text/tag-nested");
		Text.Append("{ ");
		if (PrintMembers(Text))
			Text.Append(' ');
		Text.Append('}');
		return Text.ToString();
	}

	/// <summary>
	/// Base members come first, with a comma separator only when the base wrote any; a null string
	/// appends nothing after its label, so a null Token prints as "Token = ".
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append("AppVersion = ");
		builder.Append(AppVersion);
		builder.Append(", FirmId = ");
		builder.Append(FirmId.ToString());
		builder.Append(", InstanceId = ");
		builder.Append(InstanceId.ToString());
		builder.Append(", MetaInfoXml = ");
		builder.Append(MetaInfoXml);
		builder.Append(", Token = ");
		builder.Append(Token);
		builder.Append(", UserId = ");
		builder.Append(UserId.ToString());
		return true;
	}

	/// <summary>
	/// Mixes the base hash with each of the six fields in declaration order, over the same fields
	/// Equals compares, so equal tokens hash alike.
	/// </summary>
	public override int GetHashCode()
	{
		return ((((((base.GetHashCode() * -1521134295)
			 + EqualityComparer<string>.Default.GetHashCode(_AppVersion)) * -1521134295
			 + EqualityComparer<Guid>.Default.GetHashCode(_FirmId)) * -1521134295
			 + EqualityComparer<Guid>.Default.GetHashCode(_InstanceId)) * -1521134295
			 + EqualityComparer<string>.Default.GetHashCode(_MetaInfoXml)) * -1521134295
			 + EqualityComparer<string>.Default.GetHashCode(_Token)) * -1521134295
			 + EqualityComparer<Guid>.Default.GetHashCode(_UserId);
	}
	/// <summary>
	/// Strings compare ordinally and case-sensitively, and GUIDs by value.
	/// </summary>
	public virtual bool Equals(AccessToken other)
	{
		return ReferenceEquals(this, other) || (base.Equals(other)
			&& EqualityComparer<string>.Default.Equals(_AppVersion, other._AppVersion)
			&& EqualityComparer<Guid>.Default.Equals(_FirmId, other._FirmId)
			&& EqualityComparer<Guid>.Default.Equals(_InstanceId, other._InstanceId)
			&& EqualityComparer<string>.Default.Equals(_MetaInfoXml, other._MetaInfoXml)
			&& EqualityComparer<string>.Default.Equals(_Token, other._Token)
			&& EqualityComparer<Guid>.Default.Equals(_UserId, other._UserId));
	}
}
