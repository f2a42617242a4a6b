/*
 * Holds one custom field definition as read from the API, with record value semantics written out
 * by hand on top of the JsonBase<long> part. It provides equality and hashing over every property
 * listed here, a debugger summary, and a ToString that wraps the PrintMembers text in braces after
 * the type name. PrintMembers lets the base write first and then appends this type's properties in
 * declaration order. Equals, GetHashCode, PrintMembers and the copy constructor each list the
 * properties separately, so a new property must be added to all four or that operation will ignore
 * it.
 */
using System.Collections.Immutable;
using System.Text;

namespace UniversalMigrator.Connectivity.CosmoLex;

/// <summary>
/// A JSON map of a CustomFieldDefinition of the API.
/// </summary>
public record CustomFieldDefinitionJson
	:	JsonBase<long>
{
	public string Label { get; init; }

	public string Field { get; init; }

	public string Description { get; init; }

	public string DataType { get; init; }

	public string Subtype { get; init; }

	public bool Active { get; init; }

	public bool Required { get; init; }

	public bool VisibleByDefault { get; init; }

	/// <summary>
	/// ResourceType is an enum, so PrintMembers prints it through its ToString and the hash uses
	/// its underlying value.
	/// </summary>
	public CustomFieldParentType ResourceType { get; init; }

	public string Renderer { get; init; }

	/// <summary>
	/// Null means no list was given, which is not the same as an empty array. Equality and hashing
	/// of an ImmutableArray go by the identity of its backing array, so two definitions whose lists
	/// hold equal items in separate arrays compare unequal.
	/// </summary>
	public ImmutableArray<CustomFieldDefinitionListItemJson>? ListItems { get; init; }

	/// <summary>
	/// After the base entries, adds the resource type and data type, then the label, then the
	/// active and required flags to the debugger display.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) =>
		base.GetDebuggerDisplayBuilder( Builder )
		.Type.Add( ResourceType )
		.Type.Add( DataType )
		.Data.Add( Label )
		.Status.IsEnabled( Active )
		.Status.IsRequired( Required );

	/// <summary>
	/// Represent the <see cref="CustomFieldDefinitionJson"/> as a <see cref="string"/> (for debugging purposes),
	/// intended for use in a debugger view.
	/// </summary>
	public override string ToString()
	{
		var Builder = new StringBuilder();

		Builder.Append( "CustomFieldDefinitionJson" );
		Builder.Append( " {" );
		// A true result means members were written, so a space goes before the closing brace,
		// giving "CustomFieldDefinitionJson { …members… }".
		if ( PrintMembers( Builder ) )
			Builder.Append( ' ' );
		Builder.Append( '}' );

		return Builder.ToString();
	}

	protected override bool PrintMembers( StringBuilder builder )
	{
		// The separator is added only when the base reports that it wrote something, so this
		// type's list never starts with a stray comma.
		if ( base.PrintMembers( builder ) )
			builder.Append( ", " );

		builder.Append( "Label = " );
		// Appending a null string adds nothing, so a missing label prints as "Label = " followed
		// directly by the comma.
		builder.Append( Label );
		builder.Append( ", " );
		builder.Append( "Field = " );
		builder.Append( Field );
		builder.Append( ", " );
		builder.Append( "Description = " );
		builder.Append( Description );
		builder.Append( ", " );
		builder.Append( "DataType = " );
		builder.Append( DataType );
		builder.Append( ", " );
		builder.Append( "Subtype = " );
		builder.Append( Subtype );
		builder.Append( ", " );
		builder.Append( "Active = " );
		builder.Append( Active );
		builder.Append( ", " );
		builder.Append( "Required = " );
		builder.Append( Required );
		builder.Append( ", " );
		builder.Append( "VisibleByDefault = " );
		builder.Append( VisibleByDefault );
		builder.Append( ", " );
		builder.Append( "ResourceType = " );
		builder.Append( ResourceType );
		builder.Append( ", " );
		builder.Append( "Renderer = " );
		builder.Append( Renderer );
		builder.Append( ", " );
		builder.Append( "ListItems = " );
		// A null ListItems boxes to null and appends nothing after the equals sign.
		builder.Append( ListItems );

		// Always true because this type always writes its own members, which tells ToString to add
		// the trailing space.
		return true;
	}

	#region Standard Record Stuff

	/// <inheritdoc/>
	public override int GetHashCode()
	{
		// Overflow in the repeated multiply-and-add is expected, and unchecked makes it wrap
		// instead of throwing under checked builds.
		unchecked
		{
			// Each step multiplies the running value by the constant and adds the next property's
			// hash, so property order matters. Null strings contribute 0.
			var Hash = base.GetHashCode() * -1521134295 +
				EqualityComparer<string>.Default.GetHashCode( Label );
			Hash = Hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode( Field );
			Hash = Hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode( Description );
			Hash = Hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode( DataType );
			Hash = Hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode( Subtype );
			Hash = Hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode( Active );
			Hash = Hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode( Required );
			Hash = Hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode( VisibleByDefault );
			Hash = Hash * -1521134295 + EqualityComparer<CustomFieldParentType>.Default.GetHashCode( ResourceType );
			Hash = Hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode( Renderer );
			Hash = Hash * -1521134295 + EqualityComparer<ImmutableArray<CustomFieldDefinitionListItemJson>?>.Default.GetHashCode( ListItems );
			return Hash;
		}
	}

	/// <inheritdoc/>
	public virtual bool Equals( CustomFieldDefinitionJson? other )
	{
		// Reference identity ends the comparison at once. Otherwise the base part must match, then
		// each property is compared in the same order as the hash, and && stops at the first
		// difference.
		return (object)this == other ||
			base.Equals( other ) &&
			EqualityComparer<string>.Default.Equals( Label, other.Label ) &&
			EqualityComparer<string>.Default.Equals( Field, other.Field ) &&
			EqualityComparer<string>.Default.Equals( Description, other.Description ) &&
			EqualityComparer<string>.Default.Equals( DataType, other.DataType ) &&
			EqualityComparer<string>.Default.Equals( Subtype, other.Subtype ) &&
			EqualityComparer<bool>.Default.Equals( Active, other.Active ) &&
			EqualityComparer<bool>.Default.Equals( Required, other.Required ) &&
			EqualityComparer<bool>.Default.Equals( VisibleByDefault, other.VisibleByDefault ) &&
			EqualityComparer<CustomFieldParentType>.Default.Equals( ResourceType, other.ResourceType ) &&
			EqualityComparer<string>.Default.Equals( Renderer, other.Renderer ) &&
			EqualityComparer<ImmutableArray<CustomFieldDefinitionListItemJson>?>.Default.Equals( ListItems, other.ListItems );
	}

	/// <summary>
	/// Copy a <see cref="CustomFieldDefinitionJson"/>.
	/// </summary>
	/// <param name="original">
	/// The <see cref="CustomFieldDefinitionJson"/> to copy from.
	/// </param>
	protected CustomFieldDefinitionJson( CustomFieldDefinitionJson original )
		:	base( original )
	{
		// Values are shared rather than duplicated, including the ListItems backing array. Neither
		// strings nor ImmutableArray can be changed afterwards.
		Label = original.Label;
		Field = original.Field;
		Description = original.Description;
		DataType = original.DataType;
		Subtype = original.Subtype;
		Active = original.Active;
		Required = original.Required;
		VisibleByDefault = original.VisibleByDefault;
		ResourceType = original.ResourceType;
		Renderer = original.Renderer;
		ListItems = original.ListItems;
	}

	/// <summary>
	/// Create an empty <see cref="CustomFieldDefinitionJson"/>.
	/// </summary>
	public CustomFieldDefinitionJson()
	{
	}

	#endregion
}
