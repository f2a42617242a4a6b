/*
 * Holds one web address of a contact as init-only data: its own id, the owning contact id, created
 * and modified times, and the address with its label. ContactWebAddressId doubles as the IHasId
 * key, and ContactId serves IHasContactId. The object overrides follow the record pattern,
 * handling base members first and then each property in declaration order.
 */
using System.Linq;
using System.Text;

namespace UniversalMigrator.Connectivity.Dordelio;

public record ContactWebAddressJson : JsonBase, System.Data.IHasId<string>, IHasContactId
{
	#region Public properties
	
	public string ContactWebAddressId { get; init; }
	
	public string ContactId { get; init; }
	
	public DateTimeOffset DateCreated { get; init; }
	
	public DateTimeOffset DateModified { get; init; }
	
	public string WebAddress { get; init; }
	
	public string WebAddressLabel { get; init; }
	
	#endregion
	
	#region Data.IHasId implementation
	
	/// <summary>
	/// Explicit, so callers reach this key only through an IHasId&lt;string&gt; reference, not as a
	/// public Id property.
	/// </summary>
	string System.Data.IHasId<string>.Id => ContactWebAddressId;
	
	#endregion
	
	#region Object overrides
	
	public override string ToString()
	{
		var builder = new StringBuilder();

		builder.Append(nameof(ContactWebAddressJson));
		builder.Append(" { ");
		// PrintMembers always returns true here, so a space always comes before the closing brace.
		// For example, when the base prints nothing, the output is "ContactWebAddressJson {
		// ContactWebAddressId = w1, ... WebAddressLabel = Work }".
		if(PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		if(base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append(nameof(ContactWebAddressId));
		builder.Append(" = ");
		builder.Append(this.ContactWebAddressId);
		builder.Append(", ");
		builder.Append(nameof(ContactId));
		builder.Append(" = ");
		builder.Append(this.ContactId);
		builder.Append(", ");
		builder.Append(nameof(DateCreated));
		builder.Append(" = ");
		// DateTimeOffset.ToString() uses the current culture, so this text differs between
		// machines with different culture settings.
		builder.Append(this.DateCreated.ToString());
		builder.Append(", ");
		builder.Append(nameof(DateModified));
		builder.Append(" = ");
		builder.Append(this.DateModified.ToString());
		builder.Append(", ");
		builder.Append(nameof(WebAddress));
		builder.Append(" = ");
		builder.Append(this.WebAddress);
		builder.Append(", ");
		builder.Append(nameof(WebAddressLabel));
		builder.Append(" = ");
		builder.Append(this.WebAddressLabel);
		
		return true;
	}

	/// <summary>
	/// Hashes the properties in declaration order. Equal records get equal hashes only while every
	/// property hashed here is also compared in Equals.
	/// </summary>
	public override int GetHashCode() =>
		(
			(
				(
					(
						(
							base.GetHashCode() * -1521134295
							+ EqualityComparer<string>.Default.GetHashCode(this.ContactWebAddressId)
						) * -1521134295
						+ EqualityComparer<string>.Default.GetHashCode(this.ContactId)
					) * -1521134295
					+ EqualityComparer<DateTimeOffset>.Default.GetHashCode(this.DateCreated)
				) * -1521134295
				+ EqualityComparer<DateTimeOffset>.Default.GetHashCode(this.DateModified)
			) * -1521134295
			+ EqualityComparer<string>.Default.GetHashCode(this.WebAddress)
		) * -1521134295
		+ EqualityComparer<string>.Default.GetHashCode(this.WebAddressLabel);
	
	/// <summary>
	/// other is read only after base.Equals(other) succeeds, so a null other must fail there.
	/// </summary>
	public virtual bool Equals(ContactWebAddressJson? other) =>
		ReferenceEquals(this, other)
		|| base.Equals(other)
		&& EqualityComparer<string>.Default.Equals(this.ContactWebAddressId, other.ContactWebAddressId)
		&& EqualityComparer<string>.Default.Equals(this.ContactId, other.ContactId)
		&& EqualityComparer<DateTimeOffset>.Default.Equals(this.DateCreated, other.DateCreated)
		&& EqualityComparer<DateTimeOffset>.Default.Equals(this.DateModified, other.DateModified)
		&& EqualityComparer<string>.Default.Equals(this.WebAddress, other.WebAddress)
		&& EqualityComparer<string>.Default.Equals(this.WebAddressLabel, other.WebAddressLabel);
	#endregion
}
