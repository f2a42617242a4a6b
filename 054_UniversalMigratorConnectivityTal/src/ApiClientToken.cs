/*
 * Record holding the session cookies, with hand-written ToString, PrintMembers, GetHashCode,
 * Equals and copy constructor that add Cookies to the base behavior. Equality uses
 * ImmutableArray's default comparer, which compares the underlying array reference.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Text;

namespace UniversalMigrator.Connectivity.Tallerel;

public record ApiClientToken : DisplayRecord
{
	public required ImmutableArray<Cookie> Cookies
	{
		get => ci;
		init => ci = value;
	}

	/// <inheritdoc/>
	public override string ToString()
	{
		var builder = new StringBuilder();

		builder.Append( nameof( ApiClientToken ) );
		builder.Append( " {" );

		// The output reads "ApiClientToken { Cookies = ... }". The space before the closing brace
		// appears because PrintMembers always returns true.
		if( PrintMembers( builder ) )
			builder.Append( ' ' );

		builder.Append( '}' );

		return builder.ToString();
	}

	/// <inheritdoc/>
	protected override bool PrintMembers( StringBuilder builder )
	{
		if( base.PrintMembers( builder ) )
			builder.Append( ", " );

		builder.Append( $"{nameof( Cookies )} = " );
		builder.Append( Cookies.ToString() );

		return true;
	}

	/// <inheritdoc/>
	public override int GetHashCode()
	{
		const int PrimeHashMultiplier = -1521134295;

		//Inherited hash code
		var HashCode = base.GetHashCode();

		// Combines the base hash with the array's hash, matching the fields that Equals compares.
		HashCode = HashCode * PrimeHashMultiplier + EqualityComparer<ImmutableArray<Cookie>>.Default.GetHashCode( ci );

		return HashCode;
	}

	/// <inheritdoc/>
	public virtual bool Equals( ApiClientToken? other ) => ReferenceEquals( this, other ) || base.Equals( other ) && EqualityComparer<ImmutableArray<Cookie>>.Default.Equals( ci, other.ci );

	/// <inheritdoc />
	[SetsRequiredMembers]
	protected ApiClientToken( ApiClientToken original ) : base( original )
	{
		// Used by with-expressions; the immutable array is shared.
		ci = original.ci;
	}

	public ApiClientToken()
	{
	}

	readonly ImmutableArray<Cookie> ci;

	/// <inheritdoc/>
	protected override Type EqualityContract => typeof( ApiClientToken );
}
