/*
 * Template for modifiers that set headers. The sealed enabled and disabled paths each ask a
 * virtual hook for a header list, pass that list to the abstract ApplyHeaders, and then continue
 * with the base modifier logic. Subclasses choose which headers to set by overriding
 * GetEnabledHeaders or GetDisabledHeaders, both empty by default. They choose where the headers go
 * by implementing ApplyHeaders with one of the two helpers, which target either message headers or
 * content headers.
 */
namespace System.Net.Http.Message.Modifiers;

[UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
public abstract record SetHeadersModifier : MessageModifier
{
	protected SetHeadersModifier( Boolean? Enabled = null ) : base( Enabled )
	{
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) => base.GetDebuggerDisplayBuilder( Builder );

	protected virtual ImmutableList<KeyValuePair<String, String>> GetEnabledHeaders() => ImmutableList.Create<KeyValuePair<String, String>>();

	protected virtual ImmutableList<KeyValuePair<String, String>> GetDisabledHeaders() => ImmutableList.Create<KeyValuePair<String, String>>();

	/// <summary>
	/// The method is sealed so every subclass keeps the fetch, apply, continue order. Headers are
	/// always applied before the base call.
	/// </summary>
	protected sealed override Task ModifyEnabledAsync( HttpRequestMessage Message, CancellationToken Token )
	{
		var values = GetEnabledHeaders();
		ApplyHeaders( Message, values );

		return base.ModifyEnabledAsync( Message, Token );
	}

	protected sealed override Task ModifyDisabledAsync( HttpRequestMessage Message, CancellationToken Token )
	{
		// Disabled modifiers still reach ApplyHeaders, so a subclass can supply headers for the
		// disabled case by overriding GetDisabledHeaders.
		var values = GetDisabledHeaders();
		ApplyHeaders( Message, values );

		return base.ModifyDisabledAsync( Message, Token );
	}

	protected abstract void ApplyHeaders( HttpRequestMessage Message, ImmutableList<KeyValuePair<String, String>> Values );

	protected void ApplyHeadersToMessage( HttpRequestMessage Message, ImmutableList<KeyValuePair<String, String>> Values, Boolean RemoveFirst = true )
	{
		Message.Headers.Set( Values, RemoveFirst );
	}

	protected void ApplyHeadersToContent( HttpRequestMessage Message, ImmutableList<KeyValuePair<String, String>> Values, Boolean RemoveFirst = true )
	{
		var content = Message.Content;

		if( content is not null )
		{
			content.Headers.Set( Values, RemoveFirst );
		}
		else
		{
			// Content headers live on the HttpContent object, so when there is no content the
			// modifier throws instead of silently skipping the headers.
			throw new InvalidOperationException( "Content must be set before headers." );
		}
	}

	public override String ToString()
	{
		StringBuilder builder = new StringBuilder();
		builder.Append( nameof(SetHeadersModifier) );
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
