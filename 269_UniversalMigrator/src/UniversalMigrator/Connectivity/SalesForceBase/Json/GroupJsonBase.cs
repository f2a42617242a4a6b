/*
 * Holds a group's collaboration type, description, information title and body, group email and
 * three flags (broadcast, activity group, archived) as an init-only record on top of
 * NamedJsonBase. Equality, hashing, printing and copying each call the NamedJsonBase version first
 * and then cover these eight fields in the same order, so a new field must be added to all four.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.SalesForceBase.Json;
/// <summary>Define record type for use by Universal Migrator.</summary>
public record GroupJsonBase : NamedJsonBase
{
	private string? collaborationType;

	private string? description;

	private string? informationTitle;

	private string? informationBody;

	private string? groupEmail;

	private bool isBroadcast;

	private bool isActivityGroup;

	private bool isArchived;

	/// <summary>
	/// Names GroupJsonBase as the exact type for record equality, so instances of other record
	/// types with matching fields stay unequal.
	/// </summary>
	protected override Type EqualityContract => typeof(GroupJsonBase);

	public string? CollaborationType
	{
		get
		{
			return collaborationType;
		}
		init
		{
			collaborationType = value;
		}
	}

	public string? Description
	{
		get
		{
			return description;
		}
		init
		{
			description = value;
		}
	}

	public string? InformationTitle
	{
		get
		{
			return informationTitle;
		}
		init
		{
			informationTitle = value;
		}
	}

	public string? InformationBody
	{
		get
		{
			return informationBody;
		}
		init
		{
			informationBody = value;
		}
	}

	public string? GroupEmail
	{
		get
		{
			return groupEmail;
		}
		init
		{
			groupEmail = value;
		}
	}

	public bool IsBroadcast
	{
		get
		{
			return isBroadcast;
		}
		init
		{
			isBroadcast = value;
		}
	}

	public bool IsActivityGroup
	{
		get
		{
			return isActivityGroup;
		}
		init
		{
			isActivityGroup = value;
		}
	}

	public bool IsArchived
	{
		get
		{
			return isArchived;
		}
		init
		{
			isArchived = value;
		}
	}

	public override string ToString()
	{
		var builder = new StringBuilder();
		// The literal type name appears in the output unless a derived type overrides ToString, as
		// in GroupJsonBase { <named members>, CollaborationType = ..., IsArchived = False }.
		builder.Append("GroupJsonBase");
		builder.Append(" { ");
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}

	/// <summary>Fill String Builder with data elements.</summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		// A comma goes in only when the base has already written members.
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}
		builder.Append("CollaborationType = ");
		builder.Append(CollaborationType);
		builder.Append(", Description = ");
		builder.Append(Description);
		builder.Append(", InformationTitle = ");
		builder.Append(InformationTitle);
		builder.Append(", InformationBody = ");
		builder.Append(InformationBody);
		builder.Append(", GroupEmail = ");
		builder.Append(GroupEmail);
		builder.Append(", IsBroadcast = ");
		// Flags print as True or False, while the null strings above leave only their label.
		builder.Append(IsBroadcast.ToString());
		builder.Append(", IsActivityGroup = ");
		builder.Append(IsActivityGroup.ToString());
		builder.Append(", IsArchived = ");
		builder.Append(IsArchived.ToString());
		// Always true, which makes ToString add a space before the closing brace.
		return true;
	}

	public override int GetHashCode()
	{
		// Uses the same combining scheme as the base: eight steps after the base hash, each
		// multiplying the running value by -1521134295 and adding one field's hash.
		return (((((((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(collaborationType)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(description)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(informationTitle)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(informationBody)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(groupEmail)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(isBroadcast)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(isActivityGroup)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(isArchived);
	}

	public virtual bool Equals(GroupJsonBase? other)
	{
		if ((object?)this == other)
		{
			return true;
		}
		// Inherited state is compared first, then the strings and the first two flags, with
		// isArchived checked last below; any mismatch returns false.
		if (base.Equals(other) && EqualityComparer<string>.Default.Equals(collaborationType, other.collaborationType) && EqualityComparer<string>.Default.Equals(description, other.description) && EqualityComparer<string>.Default.Equals(informationTitle, other.informationTitle) && EqualityComparer<string>.Default.Equals(informationBody, other.informationBody) && EqualityComparer<string>.Default.Equals(groupEmail, other.groupEmail) && EqualityComparer<bool>.Default.Equals(isBroadcast, other.isBroadcast) && EqualityComparer<bool>.Default.Equals(isActivityGroup, other.isActivityGroup))
		{
			return EqualityComparer<bool>.Default.Equals(isArchived, other.isArchived);
		}
		return false;
	}

	/// <summary>
	/// Copy constructor for with-expressions: inherited fields are copied through base(original),
	/// then these eight are copied from original.
	/// </summary>
	protected GroupJsonBase(GroupJsonBase original)
		: base(original)
	{
		collaborationType = original.collaborationType;
		description = original.description;
		informationTitle = original.informationTitle;
		informationBody = original.informationBody;
		groupEmail = original.groupEmail;
		isBroadcast = original.isBroadcast;
		isActivityGroup = original.isActivityGroup;
		isArchived = original.isArchived;
	}

	public GroupJsonBase()
	{
	}
}
