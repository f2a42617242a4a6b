/*
 * Holds the outcome of a service call as a data contract: a result code, the request GUID, an
 * array of result file strings and result XML. Equality, hashing and text output are written by
 * hand and handle the DisplayRecord base members first.
 */
using System.Runtime.Serialization;
using System.Text;
namespace UniversalMigrator.Connectivity.LeapDesktop;

[DataContract(Namespace = "http://officeexpress.leap.com.au/data")]
public record RequestResult : DisplayRecord
{
	private readonly ResultCode _Code;
	private readonly Guid _RequestId;
	private readonly string[] _ResultFiles;
	private readonly string _ResultXml;

	/// <summary>
	/// No member is marked required, so a payload missing one leaves its default: Guid.Empty, null,
	/// or the zero value of ResultCode.
	/// </summary>
	[DataMember]
	public ResultCode Code
	{
		get { return _Code; }
		init { _Code = value; }
	}
	[DataMember]
	public Guid RequestId
	{
		get { return _RequestId; }
		init { _RequestId = value; }
	}
	[DataMember]
	public string[] ResultFiles
	{
		get { return _ResultFiles; }
		init { _ResultFiles = value; }
	}
	[DataMember]
	public string ResultXml
	{
		get { return _ResultXml; }
		init { _ResultXml = value; }
	}

	/// <summary>
	/// Adds ResultXml and then the files, passed through EmptyIfNull, after the base contribution.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(ResultXml)
			.Data.Add(((IEnumerable<string>)ResultFiles).EmptyIfNull());
	}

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
		builder.Append("Code = ");
		builder.Append(Code.ToString());
		builder.Append(", RequestId = ");
		builder.Append(RequestId.ToString());
		builder.Append(", ResultFiles = ");
		// Casting to object appends the array's ToString, which is its type name rather than the
		// file entries.
		builder.Append((object)ResultFiles);
		builder.Append(", ResultXml = ");
		builder.Append(ResultXml);
		return true;
	}

	/// <summary>
	/// Mixes the same four fields that Equals compares, in declaration order, after the base hash.
	/// </summary>
	public override int GetHashCode()
	{
		return ((((base.GetHashCode() * -1521134295)
			 + EqualityComparer<ResultCode>.Default.GetHashCode(_Code)) * -1521134295
			 + EqualityComparer<Guid>.Default.GetHashCode(_RequestId)) * -1521134295
			 + EqualityComparer<string[]>.Default.GetHashCode(_ResultFiles)) * -1521134295
			 + EqualityComparer<string>.Default.GetHashCode(_ResultXml);
	}
	/// <summary>
	/// The default comparer for string[] compares arrays by reference, so two results with equal
	/// file lists held in different array instances are not equal.
	/// </summary>
	public virtual bool Equals(RequestResult other)
	{
		return ReferenceEquals(this, other) || (base.Equals(other)
			&& EqualityComparer<ResultCode>.Default.Equals(_Code, other._Code)
			&& EqualityComparer<Guid>.Default.Equals(_RequestId, other._RequestId)
			&& EqualityComparer<string[]>.Default.Equals(_ResultFiles, other._ResultFiles)
			&& EqualityComparer<string>.Default.Equals(_ResultXml, other._ResultXml));
	}
}
