/*
 * Sets the Origin message header to exactly one value. That value is the given one when it is not
 * blank, otherwise a built-in fallback.
 */
namespace System.Net.Http.Message.Modifiers;

[UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
public record SetOriginHeaderModifier : SetStaticMessageHeadersModifier
{
	private static IEnumerable<KeyValuePair<String, String>> GenerateValues( String Input )
	{
		// Input is placed before the fallback, the second blank filter drops a null or blank
		// Input, and Take(1) keeps the first value that survives. For example, a null Value gives
		// the fallback, while a non-blank Value gives that value alone.
		var inputs = new[] { "https://www.google.com" }.WhereIsNotBlank().Prepend( Input ).WhereIsNotBlank().Take( 1 ).ToList();

		foreach( var input in inputs )
		{
			var value = KeyValuePair.Create( HttpRequestHeaderNames.Origin, input );

			yield return value;
		}
	}

	public SetOriginHeaderModifier( String? Value = null, Boolean? RemoveFirst = null, Boolean? Enabled = null )
		: base( GenerateValues( Value ), RemoveFirst, Enabled )
	{
	}

	public override String ToString()
	{
		StringBuilder builder = new StringBuilder();
		builder.Append( nameof(SetOriginHeaderModifier) );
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
