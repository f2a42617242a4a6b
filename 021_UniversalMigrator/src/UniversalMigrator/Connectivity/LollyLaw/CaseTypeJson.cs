namespace UniversalMigrator.Connectivity.LollyLaw;

using System.Text;

/// <summary>
/// Represents a JSON data transfer object for a matter type in LollyLaw.
/// </summary>
public record CaseTypeJson : AuditBase<long>, IEquatable<CaseTypeJson>
{
	/// <summary>
	/// Gets the name of the matter type.
	/// </summary>
	public string Name { get; init; }
	/// <summary>
	/// Gets the description of the matter type.
	/// </summary>
	public string Description { get; init; }

	/// <summary>
	/// Generates a display builder for debugging purposes, including the matter type name.
	/// </summary>
	/// <param name="Builder">The display builder instance to append debugging information to. Cannot be null.</param>
	/// <returns>The display builder instance with additional debugging information appended.</returns>
	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
		=> base.GetDebuggerDisplayBuilder( Builder ).Data.Add( this.Name );
	/// <inheritdoc/>
	[SourceReflection]
	public override string ToString( )
	{
		// Same brace layout as the other LollyLaw records, with a fixed label so output does not
		// depend on the type name.
		var builder = new StringBuilder( );
		builder.Append( @"LollyLaw Matter Type " );
		builder.Append( '{' );
		if( PrintMembers( builder ) )
			builder.Append( ' ' );
		builder.Append( '}' );
		return builder.ToString( );
	}
	/// <inheritdoc/>
	[SourceReflection]
	protected override bool PrintMembers( StringBuilder builder )
	{
		// Audit members from the base come first, followed by a comma only when the base printed
		// any.
		if( base.PrintMembers( builder ) )
			builder.Append( ", " );
		builder.Append( "Name = " );
		builder.Append( (object?)this.Name );
		builder.Append( ", " );
		builder.Append( "Description = " );
		builder.Append( (object?)this.Description );
		// Always true, so ToString always adds the space before the closing brace.
		return true;
	}

	/// <inheritdoc/>
	[SourceReflection]
	public override int GetHashCode( )
	{
		unchecked
		{
			// Includes the base audit state; Name and Description are then folded in order, so
			// reordering them changes the hash.
			var hash = base.GetHashCode( );
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode( this.Name );
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode( this.Description );
			return hash;
		}
	}

	/// <inheritdoc/>
	[SourceReflection]
	public virtual bool Equals( CaseTypeJson? other ) => ReferenceEquals( this, other ) || base.Equals( other )
		&& EqualityComparer<string>.Default.Equals( this.Name, other.Name )
		&& EqualityComparer<string>.Default.Equals( this.Description, other.Description );

	/// <summary>
	/// Initializes a new instance of the <see cref="CaseTypeJson"/> record with data copied from the
	/// specified instance.
	/// </summary>
	/// <param name="original">The instance to copy.</param>
	[SourceReflection]
	protected CaseTypeJson( CaseTypeJson original ) : base( original )
	{
		// Strings are immutable, so sharing them between the copy and the original has no side
		// effect.
		this.Name = original.Name;
		this.Description = original.Description;
	}
	/// <summary>
	/// Initializes a new instance of the <see cref="CaseTypeJson"/> record.
	/// </summary>
	public CaseTypeJson( )
	{
	}
}
