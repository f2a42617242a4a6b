using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

/// <summary>
/// Represents a command that can be used by commands to create or update an account in Salesforce.
/// </summary>
public record AccountCommandBase : CommandBase
{
    /// <summary>
    /// Runtime type of <see cref="AccountCommandBase"/>, regardless of concrete type.
    /// </summary>
    [ExcludeFromCodeCoverage]
    protected override Type EqualityContract => typeof(AccountCommandBase);
    
    /// <summary>
    /// Gets the unique account ID of the parent account, if there's one.
    /// </summary>
    [JsonPropertyName("ParentId")]
    public string? ParentId { get; init; }

    /// <summary>
    /// Gets the type of account, such as "Prospect," "Customer," "Competitor," and "Partner." This field is defined in the account record type.
    /// </summary>
    [JsonPropertyName("Type")]
    public string? Type { get; init; }

    /// <summary>
    /// Gets the name of the account. Label is Account Name.
    /// </summary>
    [JsonPropertyName("Name")]
    public string? Name { get; init; }

    /// <summary>
    /// Gets the description of account. Limit: 32,000 characters.
    /// </summary>
    [JsonPropertyName("Description")]
    public string? Description { get; init; }

    /// <summary>
    /// Gets the ID of the record type assigned to this object.
    /// </summary>
    [JsonPropertyName("RecordTypeId")]
    public string? RecordTypeId { get; init; }

    /// <summary>
    /// Gets the sub-site name where the account resides. Label is Account Site.
    /// </summary>
    [JsonPropertyName("Site")]
    public string? Site { get; init; }

    /// <summary>
    /// Gets the account's phone number.
    /// </summary>
    [JsonPropertyName("Phone")]
    public string? Phone { get; init; }

    /// <summary>
    /// Gets the fax number for the account.
    /// </summary>
    [JsonPropertyName("Fax")]
    public string? Fax { get; init; }

    /// <summary>
    /// Gets the URL for the account's website.
    /// </summary>
    [JsonPropertyName("Website")]
    public string? Website { get; init; }

	/// <summary>
	/// Prints every account field, so Description text of any length ends up in the output in full.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public override string ToString()
	{
		var sb = new System.Text.StringBuilder();
		sb.Append("AccountCommandBase");
		sb.Append(" { ");
		if (PrintMembers(sb))
			sb.Append(' ');
		sb.Append('}');
		return sb.ToString();
	}

	[ExcludeFromCodeCoverage]
	protected override bool PrintMembers(System.Text.StringBuilder builder)
	{
		// Base command members are printed first, then the account fields in declared order.
		var oa = base.PrintMembers(builder);
		if (oa)
			builder.Append("; ");
        builder.Append("ParentId");
        builder.Append(" = ");
        // Cast to object so a null field appends nothing rather than picking the string overload.
        builder.Append((object?)ParentId);
        builder.Append("; ");
        builder.Append("Type");
        builder.Append(" = ");
        builder.Append((object?)Type);
        builder.Append("; ");
        builder.Append("Name");
        builder.Append(" = ");
        builder.Append((object?)Name);
        builder.Append("; ");
        builder.Append("Description");
        builder.Append(" = ");
        builder.Append((object?)Description);
        builder.Append("; ");
        builder.Append("RecordTypeId");
        builder.Append(" = ");
        builder.Append((object?)RecordTypeId);
        builder.Append("; ");
        builder.Append("Site");
        builder.Append(" = ");
        builder.Append((object?)Site);
        builder.Append("; ");
        builder.Append("Phone");
        builder.Append(" = ");
        builder.Append((object?)Phone);
        builder.Append("; ");
        builder.Append("Fax");
        builder.Append(" = ");
        builder.Append((object?)Fax);
        builder.Append("; ");
        builder.Append("Website");
        builder.Append(" = ");
        builder.Append((object?)Website);
		return true;
	}

	[ExcludeFromCodeCoverage]
	public override int GetHashCode()
	{
		// Nine fields chained in declared order onto the base hash; a new property must be added
		// here, in Equals and in PrintMembers.
		return ((((((((base.GetHashCode() * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(ParentId)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Type)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Name)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Description)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(RecordTypeId)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Site)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Phone)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Fax)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Website);
    }

    [ExcludeFromCodeCoverage]
	public virtual bool Equals(AccountCommandBase? other)
	{
		// A null and an empty string are unequal here, so an unset field and a cleared field give
		// different commands.
		return ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<string?>.Default.Equals(ParentId, other.ParentId) && EqualityComparer<string?>.Default.Equals(Type, other.Type) && EqualityComparer<string?>.Default.Equals(Name, other.Name) && EqualityComparer<string?>.Default.Equals(Description, other.Description) && EqualityComparer<string?>.Default.Equals(RecordTypeId, other.RecordTypeId) && EqualityComparer<string?>.Default.Equals(Site, other.Site) && EqualityComparer<string?>.Default.Equals(Phone, other.Phone) && EqualityComparer<string?>.Default.Equals(Fax, other.Fax) && EqualityComparer<string?>.Default.Equals(Website, other.Website);
    }
}
