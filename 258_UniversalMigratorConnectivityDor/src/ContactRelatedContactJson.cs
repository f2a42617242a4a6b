/*
 * Holds one contact-to-contact link as init-only data: its own id, both contact ids, created and
 * modified times and a relationship text. ContactConnectionId doubles as the IHasId key, and
 * ContactId serves IHasContactId. ToString, PrintMembers, GetHashCode and Equals follow the record
 * pattern, handling base members first and then each property in declaration order.
 */
using System.Linq;
using System.Text;

namespace UniversalMigrator.Connectivity.Dordelio;

public record ContactRelatedContactJson : JsonBase , System.Data.IHasId<string>, IHasContactId
{
	#region Public properties
	
	public string ContactConnectionId { get; init; }
	
	public string ContactId { get; init; }
	
	public string ConnectedToContactId { get; init; }
	
	public DateTimeOffset DateCreated { get; init; }
	
	public DateTimeOffset DateModified { get; init; }
	
	public string Relationship { get; init; }
	
	#endregion
	
	#region Data.IHasId implementation
	
	/// <summary>
	/// Explicit, so this Id is reached only through an IHasId&lt;string&gt; reference.
	/// </summary>
	string System.Data.IHasId<string>.Id => ContactConnectionId;
	
	#endregion
	
	#region Object overrides
	
	public override string ToString()
	{
		var builder = new StringBuilder();

		builder.Append(nameof(ContactRelatedContactJson));
		builder.Append(" { ");
		// PrintMembers here always returns true, so the output always has a space before the
		// closing brace.
		if(PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		// The comma goes in only if the base wrote something. A null string appends nothing, which
		// leaves text such as "Relationship = " with no value.
		if(base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append(nameof(ContactConnectionId));
		builder.Append(" = ");
		builder.Append(this.ContactConnectionId);
		builder.Append(", ");
		builder.Append(nameof(ContactId));
		builder.Append(" = ");
		builder.Append(this.ContactId);
		builder.Append(", ");
		builder.Append(nameof(ConnectedToContactId));
		builder.Append(" = ");
		builder.Append(this.ConnectedToContactId);
		builder.Append(", ");
		builder.Append(nameof(DateCreated));
		builder.Append(" = ");
		builder.Append(this.DateCreated.ToString());
		builder.Append(", ");
		builder.Append(nameof(DateModified));
		builder.Append(" = ");
		builder.Append(this.DateModified.ToString());
		builder.Append(", ");
		builder.Append(nameof(Relationship));
		builder.Append(" = ");
		builder.Append(this.Relationship);
		
		return true;
	}

	/// <summary>
	/// Each step multiplies the running hash by -1521134295 and adds the next property's hash. Keep
	/// this list in step with Equals.
	/// </summary>
	public override int GetHashCode() =>
		(
			(
				(
					(
						(
							base.GetHashCode() * -1521134295
							+ EqualityComparer<string>.Default.GetHashCode(this.ContactConnectionId)
						) * -1521134295
						+ EqualityComparer<string>.Default.GetHashCode(this.ContactId)
					) * -1521134295
					+ EqualityComparer<string>.Default.GetHashCode(this.ConnectedToContactId)
				) * -1521134295
				+ EqualityComparer<DateTimeOffset>.Default.GetHashCode(this.DateCreated)
			) * -1521134295
			+ EqualityComparer<DateTimeOffset>.Default.GetHashCode(this.DateModified)
		) * -1521134295
		+ EqualityComparer<string>.Default.GetHashCode(this.Relationship);
	
	/// <summary>
	/// &amp;&amp; binds tighter than ||, so this reads as the same reference, or else base equality
	/// plus every property. Strings compare ordinally.
	/// </summary>
	public virtual bool Equals(ContactRelatedContactJson? other) =>
		ReferenceEquals(this, other)
		|| base.Equals(other)
		&& EqualityComparer<string>.Default.Equals(this.ContactConnectionId, other.ContactConnectionId)
		&& EqualityComparer<string>.Default.Equals(this.ContactId, other.ContactId)
		&& EqualityComparer<string>.Default.Equals(this.ConnectedToContactId, other.ConnectedToContactId)
		&& EqualityComparer<DateTimeOffset>.Default.Equals(this.DateCreated, other.DateCreated)
		&& EqualityComparer<DateTimeOffset>.Default.Equals(this.DateModified, other.DateModified)
		&& EqualityComparer<string>.Default.Equals(this.Relationship, other.Relationship);
	#endregion
}
