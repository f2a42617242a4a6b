/*
 * Sets the Referrer message header to a single value. It uses the caller's value when that value
 * is not blank and the built-in fallback otherwise.
 */
namespace System.Net.Http.Message.Modifiers;

[UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
public record SetReferrerHeaderModifier : SetStaticMessageHeadersModifier
{
	private static IEnumerable<KeyValuePair<String, String>> GenerateValues( String Input )
	{
		// Prepend puts Input first, and blank filtering then removes a null or whitespace Input.
		// Take(1) leaves one entry: the caller's value if present, else the fallback. ToList fixes
		// the choice before any pair is yielded.
		var inputs = new[] { "https://www.google.com" }.WhereIsNotBlank().Prepend( Input ).WhereIsNotBlank().Take( 1 ).ToList();

		foreach( var input in inputs )
		{
			var value = KeyValuePair.Create( HttpRequestHeaderNames.Referrer, input );

			yield return value;
		}
	}

	public SetReferrerHeaderModifier( String? Value = null, Boolean? RemoveFirst = null, Boolean? Enabled = null )
		: base( GenerateValues( Value ), RemoveFirst, Enabled )
	{
	}

	public override String ToString()
	{
		StringBuilder builder = new StringBuilder();
		builder.Append( nameof(SetReferrerHeaderModifier) );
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
