/*
 * Builds the request content for a custom field definition. GetNextContent extends the base
 * command's content with Subject, Parent_Type and Field_Type under the keys "subject",
 * "parentType" and "fieldType". The remaining members mirror record output, equality and hashing
 * over those three Optional properties.
 */
using System.Dynamic;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Dordelio;

public record CustomFieldDefinitionCommand : JsonCommandBase
{
	public Optional<string> Subject { get; init; } = new ();
	
	/// <summary>
	/// The property names keep underscores while the content keys are camel case literals, so
	/// renaming a property leaves the emitted key unchanged.
	/// </summary>
	public Optional<string> Parent_Type { get; init; } = new ();
	
	public Optional<string> Field_Type { get; init; } = new ();
	
	/// <summary>
	/// Each key is added after the base entries. A new property needs its own AddCustom call here,
	/// as well as in PrintMembers, GetHashCode and Equals.
	/// </summary>
	protected override ExpandoObject GetNextContent() => 
		base.GetNextContent()
		.AddCustom(this.Subject, "subject")
		.AddCustom(this.Parent_Type, "parentType")
		.AddCustom(this.Field_Type, "fieldType");
	
	#region Object overrides
	
	public override string ToString()
	{
		var builder = new StringBuilder();

		builder.Append(nameof(CustomFieldDefinitionCommand));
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
		builder.Append(nameof(Subject));
		builder.Append(" = ");
		builder.Append(this.Subject);
		builder.Append(", ");
		builder.Append(nameof(Parent_Type));
		builder.Append(" = ");
		builder.Append(this.Parent_Type);
		builder.Append(", ");
		builder.Append(nameof(Field_Type));
		builder.Append(" = ");
		builder.Append(this.Field_Type);
		
		return true;
	}

	/// <summary>
	/// Three folding steps, one per property, each multiplying by -1521134295 before adding the
	/// next hash.
	/// </summary>
	public override int GetHashCode() =>
		(
			(
				base.GetHashCode() * -1521134295
				+ EqualityComparer<Optional<string>>.Default.GetHashCode(this.Subject)
			) * -1521134295
			+ EqualityComparer<Optional<string>>.Default.GetHashCode(this.Parent_Type)
		) * -1521134295
		+ EqualityComparer<Optional<string>>.Default.GetHashCode(this.Field_Type);
	
	public virtual bool Equals(CustomFieldDefinitionCommand? other) =>
		ReferenceEquals(this, other)
		|| base.Equals(other)
		&& EqualityComparer<Optional<string>>.Default.Equals(this.Subject, other.Subject)
		&& EqualityComparer<Optional<string>>.Default.Equals(this.Parent_Type, other.Parent_Type)
		&& EqualityComparer<Optional<string>>.Default.Equals(this.Field_Type, other.Field_Type);
	#endregion
}
