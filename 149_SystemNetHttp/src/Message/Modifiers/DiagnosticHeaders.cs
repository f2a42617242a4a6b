/*
 * Builds diagnostic header pairs whose names begin with a shared prefix, forcing both name and
 * value into ASCII and onto a single line.
 */
namespace System.Net.Http.Message.Modifiers;

public static class DiagnosticHeaders
{
	public static String Prefix { get; } = "x-Diagnostics";

	public static KeyValuePair<String, String> Create( String Name, String Value )
	{
		// Spaces in the joined name become dashes.
		var name = ToAscii( new[] { Prefix, Name }.JoinDash().Replace( " ", "-", StringComparison.InvariantCultureIgnoreCase ) ).AsSingleLine();
		var value = ToAscii( Value ).AsSingleLine();
		var result = KeyValuePair.Create( name, value );

		return result;
	}

	private static String ToAscii( String Input )
	{
		// In this ASCII round trip, each non-ASCII character comes back as '?'.
		var buffer = Encoding.ASCII.GetBytes( Input );
		var result = Encoding.ASCII.GetString( buffer );

		return result;
	}
}
