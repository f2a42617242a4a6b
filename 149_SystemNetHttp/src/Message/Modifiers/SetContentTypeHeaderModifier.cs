/*
 * Sets the Content-Type content header to one given value. Content headers are written through the
 * content-headers base, so the request must already carry content when this modifier runs.
 */
namespace System.Net.Http.Message.Modifiers;

[UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
public record SetContentTypeHeaderModifier : SetStaticContentHeadersModifier
{
	private static IEnumerable<KeyValuePair<String, String>> GenerateValues( String Input )
	{
		// The single value goes into a one-element array so it reuses the iterator shape of the
		// multi-value modifiers. Exactly one pair is yielded, even when Value is null or empty.
		String[] inputs = [Input];

		foreach( var input in inputs )
		{
			var value = KeyValuePair.Create( HttpRequestHeaderNames.ContentType, input );

			yield return value;
		}
	}

	public SetContentTypeHeaderModifier( String Value, Boolean? RemoveFirst = null, Boolean? Enabled = null ) : base( GenerateValues( Value ), RemoveFirst, Enabled )
	{
	}

	public override String ToString()
	{
		StringBuilder builder = new StringBuilder();
		builder.Append( nameof(SetContentTypeHeaderModifier) );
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
