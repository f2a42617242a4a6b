/*
 * When the modifier is enabled, stamps the request message with a diagnostic header holding the
 * current local time. The header is built through DiagnosticHeaders, so its name carries the
 * shared prefix. The time is read each time the modifier is applied, not at construction. Nothing
 * is added when the modifier is disabled.
 */
namespace System.Net.Http.Message.Modifiers;

[UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
public record SetBuiltAtDiagnosticHeaderModifier : SetHeadersModifier
{
	public SetBuiltAtDiagnosticHeaderModifier( Boolean? Enabled = null ) : base( Enabled )
	{
	}

	protected override ImmutableList<KeyValuePair<String, String>> GetEnabledHeaders()
	{
		var builder = new List<KeyValuePair<String, String>>();

		// Any headers the base contributes (none by default) are kept ahead of the timestamp.
		builder.AddRange( base.GetEnabledHeaders() );
		builder.Add( DiagnosticHeaders.Create( "Built-At", DateTimeOffset.Now.Format().AsSortableExtended() ) );

		return builder.ToImmutableList();
	}

	protected override void ApplyHeaders( HttpRequestMessage Message, ImmutableList<KeyValuePair<String, String>> Values )
	{
		// The timestamp goes to message headers, not content headers, with RemoveFirst at its
		// default of true.
		ApplyHeadersToMessage( Message, Values );
	}

	public override String ToString()
	{
		StringBuilder builder = new StringBuilder();
		builder.Append( nameof(SetBuiltAtDiagnosticHeaderModifier) );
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
		return base.PrintMembers( builder );
	}

	public override Int32 GetHashCode()
	{
		return base.GetHashCode();
	}
}
