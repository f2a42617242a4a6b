/*
 * Adds a fixed set of cookie name/value pairs to an outgoing request when the modifier is enabled,
 * then continues with the base modifier logic. The pairs are copied into an immutable array at
 * construction, so later changes to the caller's sequence do not reach any request. Display and
 * hashing are extended so that both the cookie list and the encoding flag take part in them.
 */
namespace System.Net.Http.Message.Modifiers;

[UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
public record AddCookieModifier : MessageModifier
{
	[DebuggerBrowsable( DebuggerBrowsableState.RootHidden )]
	[DebuggerHidden]
	public ImmutableArray<KeyValuePair<String, String>> Values { get; init; }

	[DebuggerBrowsable( DebuggerBrowsableState.RootHidden )]
	[DebuggerHidden]
	public Boolean Encode { get; init; }

	public AddCookieModifier( IEnumerable<KeyValuePair<String, String>> Values, Boolean Encode, Boolean? Enabled = null ) : base( Enabled )
	{
		// The sequence is enumerated once, here, and its pairs are frozen in order.
		this.Values = Values.EmptyIfNull().ToImmutableArray();
		this.Encode = Encode;
	}

	protected override Task ModifyEnabledAsync( HttpRequestMessage Message, CancellationToken Token )
	{
		// Encode is passed to AddCookie unchanged, and AddCookie decides how it alters the pairs.
		Message.AddCookie( Values, Encode );
		return base.ModifyEnabledAsync( Message, Token );
	}

	public override String ToString()
	{
		StringBuilder builder = new StringBuilder();
		builder.Append( nameof(AddCookieModifier) );
		builder.Append( " { " );

		if( PrintMembers( builder ) )
		{
			builder.Append( ' ' );
		}

		builder.Append( '}' );

		return builder.ToString();
	}

	protected override Boolean PrintMembers( StringBuilder builder )
	{
		if( base.PrintMembers( builder ) )
		{
			builder.Append( ", " );
		}

		builder.Append( $"{ nameof(Values) } = " );
		builder.Append( Values.ToString() );
		builder.Append( $", { nameof(Encode) } = " );
		builder.Append( Encode.ToString() );

		return true;
	}

	public override Int32 GetHashCode()
	{
		unchecked
		{
			var hashCode = base.GetHashCode();
			// ImmutableArray equality compares the underlying array reference. Two modifiers
			// holding equal pairs in separate arrays therefore usually hash differently. Unchecked
			// lets the multiply wrap around instead of throwing on overflow.
			hashCode = hashCode * -1521134295 + EqualityComparer<ImmutableArray<KeyValuePair<String, String>>>.Default.GetHashCode( Values );
			hashCode = hashCode * -1521134295 + EqualityComparer<Boolean>.Default.GetHashCode( Encode );
			return hashCode;
		}
	}
}
