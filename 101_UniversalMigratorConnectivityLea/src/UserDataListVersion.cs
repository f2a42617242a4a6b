/*
 * Holds three row-version counters, for cards, matters and persons, as a data contract record,
 * with hand-written text output, hashing and equality over them plus the DisplayRecord base
 * members.
 */
using System.Runtime.Serialization;
using System.Text;
namespace UniversalMigrator.Connectivity.LeapDesktop;

[DataContract]
public record UserDataListVersion : DisplayRecord
{
	private long _CardRowVersion;
	private long _MatterRowVersion;
	private long _PersonRowVersion;

	/// <summary>
	/// These properties have public setters, so an instance can change after construction.
	/// </summary>
	[DataMember]
	public long CardRowVersion
	{
		get { return _CardRowVersion; }
		set { _CardRowVersion = value; }
	}
	[DataMember]
	public long MatterRowVersion
	{
		get { return _MatterRowVersion; }
		set { _MatterRowVersion = value; }
	}
	[DataMember]
	public long PersonRowVersion
	{
		get { return _PersonRowVersion; }
		set { _PersonRowVersion = value; }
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
		builder.Append("CardRowVersion = ");
		builder.Append(CardRowVersion.ToString());
		builder.Append(", MatterRowVersion = ");
		builder.Append(MatterRowVersion.ToString());
		builder.Append(", PersonRowVersion = ");
		builder.Append(PersonRowVersion.ToString());
		return true;
	}

	/// <summary>
	/// The hash covers the mutable counters, so changing one after the instance is stored in a hash
	/// set or used as a dictionary key leaves it filed under its old hash.
	/// </summary>
	public override int GetHashCode()
	{
		return (((base.GetHashCode() * -1521134295)
			 + EqualityComparer<long>.Default.GetHashCode(_CardRowVersion)) * -1521134295
			 + EqualityComparer<long>.Default.GetHashCode(_MatterRowVersion)) * -1521134295
			 + EqualityComparer<long>.Default.GetHashCode(_PersonRowVersion);
	}
	/// <summary>
	/// Equal only when the base parts match and all three counters are equal.
	/// </summary>
	public virtual bool Equals(UserDataListVersion other)
	{
		return ReferenceEquals(this, other) || (base.Equals(other)
			&& EqualityComparer<long>.Default.Equals(_CardRowVersion, other._CardRowVersion)
			&& EqualityComparer<long>.Default.Equals(_MatterRowVersion, other._MatterRowVersion)
			&& EqualityComparer<long>.Default.Equals(_PersonRowVersion, other._PersonRowVersion));
	}
}
