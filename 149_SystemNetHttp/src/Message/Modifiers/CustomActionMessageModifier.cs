/*
 * Wraps a caller-supplied asynchronous delegate as a message modifier. When the modifier is
 * enabled, the delegate runs against the request first, and the base modifier logic runs only
 * after the delegate's task completes. Display and hashing include the delegate itself, so
 * instances are told apart by the delegate's target and method, not by what it does.
 */
namespace System.Net.Http.Message.Modifiers;

[UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
public record CustomActionMessageModifier : MessageModifier
{
	[DebuggerBrowsable( DebuggerBrowsableState.RootHidden )]
	[DebuggerHidden]
	public Func<HttpRequestMessage, CancellationToken, Task> Action { get; init; }

	public CustomActionMessageModifier( Func<HttpRequestMessage, CancellationToken, Task> Action, Boolean? Enabled = null ) : base( Enabled )
	{
		this.Action = Action;
	}

	protected override async Task ModifyEnabledAsync( HttpRequestMessage Message, CancellationToken Token )
	{
		// If the delegate throws or its task faults, the exception propagates and the base step on
		// the next line never runs.
		await Action.Invoke( Message, Token ).DefaultAwait();
		await base.ModifyEnabledAsync( Message, Token ).DefaultAwait();
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) => base.GetDebuggerDisplayBuilder( Builder );

	public override String ToString()
	{
		StringBuilder builder = new StringBuilder();
		builder.Append( nameof(CustomActionMessageModifier) );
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

		builder.Append( $"{ nameof(Action) } = " );
		// This appends the delegate's ToString, which is its type name, not anything about the
		// code it runs.
		builder.Append( (Object?)Action );

		return true;
	}

	public override Int32 GetHashCode()
	{
		unchecked
		{
			var hashCode = base.GetHashCode();
			hashCode = hashCode * -1521134295 + EqualityComparer<Func<HttpRequestMessage, CancellationToken, Task>>.Default.GetHashCode( Action );
			return hashCode;
		}
	}
}
