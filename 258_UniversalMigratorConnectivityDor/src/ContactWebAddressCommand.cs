/*
 * Builds the request content for a contact web address. GetNextContent takes the base command's
 * content and adds Value and Label under the keys "value" and "label". The rest mirrors record
 * members over both properties.
 */
using System.Dynamic;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Dordelio;

public record ContactWebAddressCommand : JsonCommandBase
{
	/// <summary>
	/// Both properties start as an empty Optional rather than null, so GetNextContent and the
	/// equality members get an instance unless null is assigned.
	/// </summary>
	public Optional<string> Value { get; init; } = new ();
	
	public Optional<string> Label { get; init; } = new ();
	
	protected override ExpandoObject GetNextContent() => 
		base.GetNextContent()
		.AddCustom(this.Value, "value")
		.AddCustom(this.Label, "label");
	
	#region Object overrides
	
	public override string ToString()
	{
		var builder = new StringBuilder();

		builder.Append(nameof(ContactWebAddressCommand));
		builder.Append(" { ");
		if(PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		if(base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append(nameof(Value));
		builder.Append(" = ");
		builder.Append(this.Value);
		builder.Append(", ");
		builder.Append(nameof(Label));
		builder.Append(" = ");
		builder.Append(this.Label);
		
		return true;
	}

	/// <summary>
	/// Equality and hashing of these two properties rest on Optional&lt;string&gt;'s own Equals and
	/// GetHashCode.
	/// </summary>
	public override int GetHashCode() =>
		(
			base.GetHashCode() * -1521134295
			+ EqualityComparer<Optional<string>>.Default.GetHashCode(this.Value)
		) * -1521134295
		+ EqualityComparer<Optional<string>>.Default.GetHashCode(this.Label);
	
	public virtual bool Equals(ContactWebAddressCommand? other) =>
		ReferenceEquals(this, other)
		|| base.Equals(other)
		&& EqualityComparer<Optional<string>>.Default.Equals(this.Value, other.Value)
		&& EqualityComparer<Optional<string>>.Default.Equals(this.Label, other.Label);
	#endregion
}
