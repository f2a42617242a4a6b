/*
 * When the modifier is enabled, adds a diagnostic header with the current local time to the
 * request message, using the shared prefix from DiagnosticHeaders. The time is taken at the moment
 * the modifier is applied, so each request gets its own stamp. A disabled modifier contributes no
 * headers.
 */
namespace System.Net.Http.Message.Modifiers;

[UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
public record SetSentAtDiagnosticHeaderModifier : SetHeadersModifier
{
	public SetSentAtDiagnosticHeaderModifier( Boolean? Enabled = null ) : base( Enabled )
	{
	}

	protected override ImmutableList<KeyValuePair<String, String>> GetEnabledHeaders()
	{
		var builder = new List<KeyValuePair<String, String>>();

		// Headers from the base hook (an empty list by default) come first, and the time stamp is
		// appended after them.
		builder.AddRange( base.GetEnabledHeaders() );
		builder.Add( DiagnosticHeaders.Create( "Sent-At", DateTimeOffset.Now.Format().AsSortableExtended() ) );

		return builder.ToImmutableList();
	}

	protected override void ApplyHeaders( HttpRequestMessage Message, ImmutableList<KeyValuePair<String, String>> Values )
	{
		// The stamp targets the message headers, and RemoveFirst takes the helper's default of
		// true.
		ApplyHeadersToMessage( Message, Values );
	}

	public override String ToString()
	{
		StringBuilder builder = new StringBuilder();
		builder.Append( nameof(SetSentAtDiagnosticHeaderModifier) );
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
