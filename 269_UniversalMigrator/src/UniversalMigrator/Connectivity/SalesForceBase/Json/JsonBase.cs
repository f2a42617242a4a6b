/*
 * Defines the common record for JSON-mapped objects in this namespace on top of JsonRecord<string>
 * and IHasJsonExtensionData. It holds a deletion flag, owner, creator and last-modifier ids, and
 * created, last-modified and system-modstamp timestamps. Properties are init-only, so an instance
 * is fixed after initialization and variations are made by copying. NamedJsonBase and
 * IndividualJsonBase call this type's PrintMembers, Equals, GetHashCode and copy constructor
 * before handling their own fields, so a change here alters their equality and text as well.
 */
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.SalesForceBase.Json;
/// <summary>Define record type for use by Universal Migrator.</summary>
public record JsonBase : JsonRecord<string>, IHasJsonExtensionData
{
	private bool isDeleted;

	private string? ownerId;

	private string? createdById;

	private DateTimeOffset? createdDate;

	private string? lastModifiedById;

	private DateTimeOffset? lastModifiedDate;

	private DateTimeOffset? systemModstamp;

	/// <summary>
	/// Reports JsonBase as the exact type for record equality, and the derived records shown
	/// override it with their own type.
	/// </summary>
	protected override Type EqualityContract => typeof(JsonBase);

	public bool IsDeleted
	{
		get
		{
			return isDeleted;
		}
		init
		{
			isDeleted = value;
		}
	}

	public string? OwnerId
	{
		get
		{
			return ownerId;
		}
		init
		{
			ownerId = value;
		}
	}

	public string? CreatedById
	{
		get
		{
			return createdById;
		}
		init
		{
			createdById = value;
		}
	}

	public DateTimeOffset? CreatedDate
	{
		get
		{
			return createdDate;
		}
		init
		{
			createdDate = value;
		}
	}

	public string? LastModifiedById
	{
		get
		{
			return lastModifiedById;
		}
		init
		{
			lastModifiedById = value;
		}
	}

	public DateTimeOffset? LastModifiedDate
	{
		get
		{
			return lastModifiedDate;
		}
		init
		{
			lastModifiedDate = value;
		}
	}

	public DateTimeOffset? SystemModstamp
	{
		get
		{
			return systemModstamp;
		}
		init
		{
			systemModstamp = value;
		}
	}

	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append("JsonBase");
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
		// A separator is written only when JsonRecord<string> has already printed members.
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}
		builder.Append("IsDeleted = ");
		// IsDeleted prints as True or False, while null ids and timestamps print nothing after
		// their labels.
		builder.Append(IsDeleted.ToString());
		builder.Append(", OwnerId = ");
		builder.Append(OwnerId);
		builder.Append(", CreatedById = ");
		builder.Append(CreatedById);
		builder.Append(", CreatedDate = ");
		builder.Append(CreatedDate.ToString());
		builder.Append(", LastModifiedById = ");
		builder.Append(LastModifiedById);
		builder.Append(", LastModifiedDate = ");
		builder.Append(LastModifiedDate.ToString());
		builder.Append(", SystemModstamp = ");
		builder.Append(SystemModstamp.ToString());
		return true;
	}

	public override int GetHashCode()
	{
		// Seven combining steps follow the base hash, each multiplying the running value by
		// -1521134295 and adding one field's hash.
		return ((((((base.GetHashCode() * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(isDeleted)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ownerId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(createdById)) * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(createdDate)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(lastModifiedById)) * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(lastModifiedDate)) * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(systemModstamp);
	}

	public virtual bool Equals(JsonBase? other)
	{
		if ((object?)this == other)
		{
			return true;
		}
		// Base state is compared first, then the fields in declaration order, with systemModstamp
		// compared last below; any mismatch returns false.
		if (base.Equals(other) && EqualityComparer<bool>.Default.Equals(isDeleted, other.isDeleted) && EqualityComparer<string>.Default.Equals(ownerId, other.ownerId) && EqualityComparer<string>.Default.Equals(createdById, other.createdById) && EqualityComparer<DateTimeOffset?>.Default.Equals(createdDate, other.createdDate) && EqualityComparer<string>.Default.Equals(lastModifiedById, other.lastModifiedById) && EqualityComparer<DateTimeOffset?>.Default.Equals(lastModifiedDate, other.lastModifiedDate))
		{
			return EqualityComparer<DateTimeOffset?>.Default.Equals(systemModstamp, other.systemModstamp);
		}
		return false;
	}

	/// <summary>
	/// Copy constructor behind with-expressions, which derived copy constructors reach through
	/// base(original).
	/// </summary>
	protected JsonBase(JsonBase original)
		: base(original)
	{
		isDeleted = original.isDeleted;
		ownerId = original.ownerId;
		createdById = original.createdById;
		createdDate = original.createdDate;
		lastModifiedById = original.lastModifiedById;
		lastModifiedDate = original.lastModifiedDate;
		systemModstamp = original.systemModstamp;
	}

	public JsonBase()
	{
	}
}
