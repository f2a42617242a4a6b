/*
 * Holds one preset option of a custom field as init-only data: its id, its value text and its
 * created and modified times. CustomAttributeOptionId doubles as the IHasId key.
 * GetDebuggerDisplayBuilder adds the value to the base debugger display. The object overrides
 * follow the record pattern over the base members and then each property in declaration order.
 */
using System.Linq;
using System.Text;

namespace UniversalMigrator.Connectivity.Dordelio;

public record CustomFieldPresetJson : JsonBase, System.Data.IHasId<string>
{
	#region Public properties
	
	public string CustomAttributeOptionId { get; init; }
	
	public string CustomAttributeOptionValue { get; init; }
	
	public DateTimeOffset DateCreated { get; init; }
	
	public DateTimeOffset DateModified { get; init; }
	
	#endregion
	
	#region Data.IHasId implementation
	
	/// <summary>
	/// Explicit, so this id is reached only through an IHasId&lt;string&gt; reference.
	/// </summary>
	string System.Data.IHasId<string>.Id => CustomAttributeOptionId;
	
	#endregion
	
	#region DataModelBase overrides
	
	/// <summary>
	/// Only CustomAttributeOptionValue is added to the base display; the id and dates stay out of
	/// it.
	/// </summary>
	public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => 
		base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(this.CustomAttributeOptionValue);
	
	#endregion
	#region Object overrides
	
	public override string ToString()
	{
		var builder = new StringBuilder();

		builder.Append(nameof(CustomFieldPresetJson));
		builder.Append(" { ");
		// PrintMembers always returns true here. For example, when the base prints nothing, the
		// output is "CustomFieldPresetJson { CustomAttributeOptionId = o1, ... }", with a space
		// before the closing brace.
		if(PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		if(base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append(nameof(CustomAttributeOptionId));
		builder.Append(" = ");
		builder.Append(this.CustomAttributeOptionId);
		builder.Append(", ");
		builder.Append(nameof(CustomAttributeOptionValue));
		builder.Append(" = ");
		builder.Append(this.CustomAttributeOptionValue);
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
	/// Four folding steps after the base hash, in the same order in which Equals compares the
	/// properties.
	/// </summary>
	public override int GetHashCode() =>
		(
			(
				(
					base.GetHashCode() * -1521134295
					+ EqualityComparer<string>.Default.GetHashCode(this.CustomAttributeOptionId)
				) * -1521134295
				+ EqualityComparer<string>.Default.GetHashCode(this.CustomAttributeOptionValue)
			) * -1521134295
			+ EqualityComparer<DateTimeOffset>.Default.GetHashCode(this.DateCreated)
		) * -1521134295
		+ EqualityComparer<DateTimeOffset>.Default.GetHashCode(this.DateModified);
	
	/// <summary>
	/// Two presets with the same value text but different ids or times are unequal, since every
	/// property is compared.
	/// </summary>
	public virtual bool Equals(CustomFieldPresetJson? other) =>
		ReferenceEquals(this, other)
		|| base.Equals(other)
		&& EqualityComparer<string>.Default.Equals(this.CustomAttributeOptionId, other.CustomAttributeOptionId)
		&& EqualityComparer<string>.Default.Equals(this.CustomAttributeOptionValue, other.CustomAttributeOptionValue)
		&& EqualityComparer<DateTimeOffset>.Default.Equals(this.DateCreated, other.DateCreated)
		&& EqualityComparer<DateTimeOffset>.Default.Equals(this.DateModified, other.DateModified);
	#endregion
}
