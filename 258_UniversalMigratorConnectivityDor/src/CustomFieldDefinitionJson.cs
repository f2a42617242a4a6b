/*
 * Holds a custom field definition as init-only data: its id, its label, resource and type texts,
 * and its created and modified times. CustomAttributeId doubles as the IHasId key.
 * GetDebuggerDisplayBuilder adds the resource, type and label to the base's debugger display. The
 * object overrides follow the record pattern, handling base members first and then each property
 * in declaration order.
 */
using System.Linq;
using System.Text;

namespace UniversalMigrator.Connectivity.Dordelio;

public record CustomFieldDefinitionJson : JsonBase, System.Data.IHasId<string>
{
	#region Public properties
	
	public string CustomAttributeId { get; init; }
	
	public string AttributeLabel { get; init; }
	
	public string AttributeResource { get; init; }
	
	public string AttributeType { get; init; }
	
	public DateTimeOffset DateCreated { get; init; }
	
	public DateTimeOffset DateModified { get; init; }
	
	#endregion
	
	#region Data.IHasId implementation
	
	/// <summary>
	/// Explicit, so this key is reached only through an IHasId&lt;string&gt; reference.
	/// </summary>
	string System.Data.IHasId<string>.Id => CustomAttributeId;
	
	#endregion
	
	#region DataModelBase overrides
	
	/// <summary>
	/// Chains on the builder the base returns. AttributeResource and AttributeType go to the Type
	/// part's AddMapping, and AttributeLabel goes to Data.Add, so neither the id nor the dates
	/// appear in this display.
	/// </summary>
	public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => 
		base.GetDebuggerDisplayBuilder(Builder)
		.Type.AddMapping(this.AttributeResource, this.AttributeType)
		.Data.Add(this.AttributeLabel);
	
	#endregion
	#region Object overrides
	
	public override string ToString()
	{
		var builder = new StringBuilder();

		builder.Append(nameof(CustomFieldDefinitionJson));
		builder.Append(" { ");
		// PrintMembers always returns true here, so the output ends with " }", including the
		// space.
		if(PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		// No comma is added when the base printed nothing. A null string, such as an unset
		// AttributeLabel, appends nothing after " = ".
		if(base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append(nameof(CustomAttributeId));
		builder.Append(" = ");
		builder.Append(this.CustomAttributeId);
		builder.Append(", ");
		builder.Append(nameof(AttributeLabel));
		builder.Append(" = ");
		builder.Append(this.AttributeLabel);
		builder.Append(", ");
		builder.Append(nameof(AttributeResource));
		builder.Append(" = ");
		builder.Append(this.AttributeResource);
		builder.Append(", ");
		builder.Append(nameof(AttributeType));
		builder.Append(" = ");
		builder.Append(this.AttributeType);
		builder.Append(", ");
		builder.Append(nameof(DateCreated));
		builder.Append(" = ");
		builder.Append(this.DateCreated.ToString());
		builder.Append(", ");
		builder.Append(nameof(DateModified));
		builder.Append(" = ");
		builder.Append(this.DateModified.ToString());
		
		return true;
	}

	/// <summary>
	/// Folds the base hash and then six properties in declaration order, using the multiplier
	/// -1521134295. Keep this in step with Equals.
	/// </summary>
	public override int GetHashCode() =>
		(
			(
				(
					(
						(
							base.GetHashCode() * -1521134295
							+ EqualityComparer<string>.Default.GetHashCode(this.CustomAttributeId)
						) * -1521134295
						+ EqualityComparer<string>.Default.GetHashCode(this.AttributeLabel)
					) * -1521134295
					+ EqualityComparer<string>.Default.GetHashCode(this.AttributeResource)
				) * -1521134295
				+ EqualityComparer<string>.Default.GetHashCode(this.AttributeType)
			) * -1521134295
			+ EqualityComparer<DateTimeOffset>.Default.GetHashCode(this.DateCreated)
		) * -1521134295
		+ EqualityComparer<DateTimeOffset>.Default.GetHashCode(this.DateModified);
	
	/// <summary>
	/// Strings compare ordinally and case-sensitively, so a label that differs only in case makes
	/// two definitions unequal.
	/// </summary>
	public virtual bool Equals(CustomFieldDefinitionJson? other) =>
		ReferenceEquals(this, other)
		|| base.Equals(other)
		&& EqualityComparer<string>.Default.Equals(this.CustomAttributeId, other.CustomAttributeId)
		&& EqualityComparer<string>.Default.Equals(this.AttributeLabel, other.AttributeLabel)
		&& EqualityComparer<string>.Default.Equals(this.AttributeResource, other.AttributeResource)
		&& EqualityComparer<string>.Default.Equals(this.AttributeType, other.AttributeType)
		&& EqualityComparer<DateTimeOffset>.Default.Equals(this.DateCreated, other.DateCreated)
		&& EqualityComparer<DateTimeOffset>.Default.Equals(this.DateModified, other.DateModified);
	#endregion
}
