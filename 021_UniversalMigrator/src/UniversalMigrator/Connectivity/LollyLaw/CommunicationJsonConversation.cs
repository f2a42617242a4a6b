namespace UniversalMigrator.Connectivity.LollyLaw;

using System.Text;

/// <summary>
/// Represents a conversation based on a communication record in LollyLaw.
/// </summary>
public record CommunicationJsonConversation : AuditBase<long>, IEquatable<CommunicationJsonConversation>
{
	/// <summary>
	/// Gets the associated contact.
	/// </summary>
	public IdReferenceJson<long> Contact { get; init; }

	/// <inheritdoc/>
	[SourceReflection]
	public override string ToString( )
	{
		// Printed inside a Communication's text when it is that record's Conversation.
		var builder = new StringBuilder( );
		builder.Append( @"LollyLaw Communication Conversation " );
		builder.Append( '{' );
		if( PrintMembers( builder ) )
			builder.Append( ' ' );
		builder.Append( '}' );
		return builder.ToString( );
	}
	/// <inheritdoc/>
	[SourceReflection]
	protected override bool PrintMembers( StringBuilder builder )
	{
		if( base.PrintMembers( builder ) )
			builder.Append( ", " );
		builder.Append( "Contact = " );
		builder.Append( (object?)this.Contact );
		// Always true, so ToString always closes with " }".
		return true;
	}

	/// <inheritdoc/>
	[SourceReflection]
	public override int GetHashCode( )
	{
		unchecked
		{
			// With one member the fold is a single step: the base hash times the constant plus the
			// Contact hash, wrapping on overflow.
			return base.GetHashCode( ) * -1521134295 + EqualityComparer<IdReferenceJson<long>>.Default.GetHashCode( this.Contact );
		}
	}

	/// <inheritdoc/>
	[SourceReflection]
	public virtual bool Equals( CommunicationJsonConversation? other ) => ReferenceEquals( this, other ) || base.Equals( other )
		&& EqualityComparer<IdReferenceJson<long>>.Default.Equals( this.Contact, other.Contact );

	/// <summary>
	/// Initializes a new instance of the <see cref="CommunicationJsonConversation"/> record with data copied from the
	/// specified instance.
	/// </summary>
	/// <param name="original">The instance to copy.</param>
	[SourceReflection]
	protected CommunicationJsonConversation( CommunicationJsonConversation original ) : base( original )
	{
		// Contact is shared by reference between the copy and the original.
		this.Contact = original.Contact;
	}
	/// <summary>
	/// Initializes a new instance of the <see cref="CommunicationJsonConversation"/> record.
	/// </summary>
	public CommunicationJsonConversation( )
	{
	}
}
