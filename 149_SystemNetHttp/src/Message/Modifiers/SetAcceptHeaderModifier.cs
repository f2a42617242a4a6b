/*
 * Sets the Accept message header from a list of media-type strings, producing one header pair per
 * string. Whether existing values are removed first is left to the static message-header base and
 * its RemoveFirst argument.
 */
namespace System.Net.Http.Message.Modifiers;

[UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
public record SetAcceptHeaderModifier : SetStaticMessageHeadersModifier
{
	/// <summary>
	/// The iterator is lazy: Values is not read until the result is enumerated, and order is kept.
	/// For example, two strings yield two Accept pairs in the same order.
	/// </summary>
	private static IEnumerable<KeyValuePair<String, String>> GenerateValues( IEnumerable<String> Values )
	{
		foreach( var input in Values )
		{
			var value = KeyValuePair.Create( HttpRequestHeaderNames.Accept, input );

			yield return value;
		}
	}

	public SetAcceptHeaderModifier( IEnumerable<String> Values, Boolean? RemoveFirst = null, Boolean? Enabled = null ) : base( GenerateValues( Values ),
																																RemoveFirst,
																																Enabled )
	{
	}

	public override String ToString()
	{
		StringBuilder builder = new StringBuilder();
		builder.Append( nameof(SetAcceptHeaderModifier) );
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
