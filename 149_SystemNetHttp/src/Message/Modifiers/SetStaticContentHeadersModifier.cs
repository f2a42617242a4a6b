/*
 * Applies a fixed list of headers to the request content's headers rather than to the message
 * headers. The stored values and the RemoveFirst setting come from SetStaticHeadersModifier.
 * Because the headers are written to content, running this modifier on a request without content
 * throws InvalidOperationException.
 */
namespace System.Net.Http.Message.Modifiers;

[UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
public record SetStaticContentHeadersModifier : SetStaticHeadersModifier
{
	public SetStaticContentHeadersModifier( IEnumerable<KeyValuePair<String, String>> Values, Boolean? RemoveFirst = null, Boolean? Enabled = null )
		: base( Values, RemoveFirst, Enabled )
	{
	}

	public SetStaticContentHeadersModifier( String Name, String Value, Boolean? RemoveFirst = null, Boolean? Enabled = null )
		: base( Name, Value, RemoveFirst, Enabled )
	{
	}

	protected override void ApplyHeaders( HttpRequestMessage Message, ImmutableList<KeyValuePair<String, String>> Values )
	{
		// RemoveFirst here is the base property set through the constructor, not the helper's
		// default of true. So the caller decides whether existing values are cleared.
		ApplyHeadersToContent( Message, Values, RemoveFirst );
	}

	public override String ToString()
	{
		StringBuilder builder = new StringBuilder();
		builder.Append( nameof(SetStaticContentHeadersModifier) );
		builder.Append( " { " );

		if( PrintMembers( builder ) )
		{
			builder.Append( ' ' );
		}

		builder.Append( '}' );

		return builder.ToString();
	}

	protected override Boolean PrintMembers( StringBuilder builder ) => base.PrintMembers( builder );

	public override Int32 GetHashCode() => base.GetHashCode();
}
