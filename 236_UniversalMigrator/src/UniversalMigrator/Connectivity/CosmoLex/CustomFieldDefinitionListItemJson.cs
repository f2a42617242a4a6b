using System.Text;

namespace UniversalMigrator.Connectivity.CosmoLex;

/// <summary>
/// A JSON map of a list item within a CustomFieldDefinition of the API.
/// </summary>
public record CustomFieldDefinitionListItemJson
	:	JsonBase<string>
{
	/// <summary>
	/// Identifier of this option within the list.
	/// </summary>
	public long ListValueId { get; init; }

	/// <summary>
	/// Refers back to the owning definition.
	/// </summary>
	public long CustomFieldId { get; init; }

	/// <summary>
	/// Position of the option; nothing here sorts by it.
	/// </summary>
	public long Ordinal { get; init; }

	public string Label { get; init; }

	/// <summary>
	/// The debugger summary adds only the option label.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) =>
		base.GetDebuggerDisplayBuilder( Builder )
		.Data.Add( Label );

	/// <summary>
	/// Represent the <see cref="CustomFieldDefinitionListItemJson"/> as a <see cref="string"/> (for debugging purposes),
	/// intended for use in a debugger view.
	/// </summary>
	public override string ToString()
	{
		var Builder = new StringBuilder();

		// Fixed type name for the printed form, e.g. "CustomFieldDefinitionListItemJson { ... }".
		Builder.Append( "CustomFieldDefinitionListItemJson" );
		Builder.Append( " {" );
		if ( PrintMembers( Builder ) )
			Builder.Append( ' ' );
		Builder.Append( '}' );

		return Builder.ToString();
	}

	protected override bool PrintMembers( StringBuilder builder )
	{
		// A comma is added only if the base printed members.
		if ( base.PrintMembers( builder ) )
			builder.Append( ", " );

		builder.Append( "ListValueId = " );
		builder.Append( ListValueId );
		builder.Append( ", " );
		builder.Append( "CustomFieldId = " );
		builder.Append( CustomFieldId );
		builder.Append( ", " );
		builder.Append( "Ordinal = " );
		builder.Append( Ordinal );
		builder.Append( ", " );
		builder.Append( "Label = " );
		builder.Append( Label );

		// Always true because members are always printed.
		return true;
	}

	#region Standard Record Stuff

	/// <inheritdoc/>
	public override int GetHashCode()
	{
		unchecked
		{
			// Wrapping multiply-and-add over the same members Equals compares, in the same order.
			var Hash = base.GetHashCode() * -1521134295 +
				EqualityComparer<long>.Default.GetHashCode( ListValueId );
			Hash = Hash * -1521134295 + EqualityComparer<long>.Default.GetHashCode( CustomFieldId );
			Hash = Hash * -1521134295 + EqualityComparer<long>.Default.GetHashCode( Ordinal );
			Hash = Hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode( Label );
			return Hash;
		}
	}

	/// <inheritdoc/>
	public virtual bool Equals( CustomFieldDefinitionListItemJson? other )
	{
		// A null other fails in base.Equals before any member is read.
		return (object)this == other ||
			base.Equals( other ) &&
			EqualityComparer<long>.Default.Equals( ListValueId, other.ListValueId ) &&
			EqualityComparer<long>.Default.Equals( CustomFieldId, other.CustomFieldId ) &&
			EqualityComparer<long>.Default.Equals( Ordinal, other.Ordinal ) &&
			EqualityComparer<string>.Default.Equals( Label, other.Label );
	}

	/// <summary>
	/// Copy a <see cref="CustomFieldDefinitionListItemJson"/>.
	/// </summary>
	/// <param name="original">
	/// The <see cref="CustomFieldDefinitionListItemJson"/> to copy from.
	/// </param>
	protected CustomFieldDefinitionListItemJson( CustomFieldDefinitionListItemJson original )
		:	base( original )
	{
		ListValueId = original.ListValueId;
		CustomFieldId = original.CustomFieldId;
		Ordinal = original.Ordinal;
		Label = original.Label;
	}

	/// <summary>
	/// Create an empty <see cref="CustomFieldDefinitionListItemJson"/>.
	/// </summary>
	public CustomFieldDefinitionListItemJson()
	{
	}

	#endregion
}
