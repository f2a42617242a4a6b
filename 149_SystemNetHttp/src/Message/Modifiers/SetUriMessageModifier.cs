/*
 * Replaces the request's target URI with a fixed one when the modifier is enabled. The three
 * constructors accept a Uri, a UriBuilder or a string, and all of them funnel into the Uri
 * constructor. The string form parses immediately, so a malformed string throws UriFormatException
 * at construction rather than when a request is modified.
 */
namespace System.Net.Http.Message.Modifiers;

[UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
public record SetUriMessageModifier : MessageModifier
{
	[DebuggerBrowsable( DebuggerBrowsableState.RootHidden )]
	[DebuggerHidden]
	public Uri Uri { get; init; }

	public SetUriMessageModifier( Uri Uri, Boolean? Enabled = null ) : base( Enabled )
	{
		this.Uri = Uri;
	}

	public SetUriMessageModifier( UriBuilder Uri, Boolean? Enabled = null ) : this( Uri.Uri, Enabled )
	{
	}

	public SetUriMessageModifier( String Uri, Boolean? Enabled = null ) : this( new Uri( Uri ), Enabled )
	{
	}

	protected override Task ModifyEnabledAsync( HttpRequestMessage Message, CancellationToken Token )
	{
		// Any URI the message already had is overwritten. The same Uri instance is shared by every
		// request this modifier touches.
		Message.RequestUri = Uri;
		return base.ModifyEnabledAsync( Message, Token );
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
		=> base.GetDebuggerDisplayBuilder( Builder ).Data.Add( Uri );

	public override String ToString()
	{
		StringBuilder builder = new StringBuilder();
		builder.Append( nameof(SetUriMessageModifier) );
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

		builder.Append( $"{ nameof(Uri) } = " );
		builder.Append( (Object?)Uri );

		return true;
	}

	public override Int32 GetHashCode()
	{
		unchecked
		{
			var hashCode = base.GetHashCode();
			// Uri overrides equality, so modifiers built separately from equal URIs produce the
			// same contribution to the hash.
			hashCode = hashCode * -1521134295 + EqualityComparer<Uri>.Default.GetHashCode( Uri );
			return hashCode;
		}
	}
}
