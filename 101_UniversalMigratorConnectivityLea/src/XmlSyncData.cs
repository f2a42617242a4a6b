/*
 * Extends SyncData with one required XML string that GetXml parses on demand, and adds that string
 * to debugger display, text output, hashing and equality.
 */
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Linq;
namespace UniversalMigrator.Connectivity.LeapDesktop;

[DataContract(Namespace = "http://officeexpress.leap.com.au/data")]
public record XmlSyncData : SyncData
{
	/// <summary>
	/// An instance built in code without setting SyncXml holds an empty string rather than null.
	/// </summary>
	private readonly string _SyncXml = string.Empty;

	[DataMember(IsRequired = true)]
	public string SyncXml
	{
		get { return _SyncXml; }
		init { _SyncXml = value; }
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(SyncXml);
	}
	/// <summary>
	/// Parses the whole string on every call; the empty default is not valid XML, so XElement.Parse
	/// throws an XmlException for it.
	/// </summary>
	public XElement GetXml() => XElement.Parse(SyncXml);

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

	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append("SyncXml = ");
		builder.Append(SyncXml);
		return true;
	}

	public override int GetHashCode()
	{
		return (base.GetHashCode() * -1521134295)
			 + EqualityComparer<string>.Default.GetHashCode(_SyncXml);
	}
	public virtual bool Equals(XmlSyncData other)
	{
		return ReferenceEquals(this, other) || (base.Equals(other)
			&& EqualityComparer<string>.Default.Equals(_SyncXml, other._SyncXml));
	}
}
