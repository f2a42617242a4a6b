namespace UniversalMigrator.Connectivity.LollyLaw;

using System.Text;

/// <summary>
/// Represents a JSON data transfer object for a communication record in LollyLaw.
/// </summary>
public record CommunicationJson : AuditBase<long>, IEquatable<CommunicationJson>
{
	/// <summary>
	/// Gets the sender information of the communication.
	/// </summary>
	public string From { get; init; }
	/// <summary>
	/// Gets the recipient information of the communication.
	/// </summary>
	public string To { get; init; }
	/// <summary>
	/// Gets the message of the communication.
	/// </summary>
	public string Message { get; init; }
	/// <summary>
	/// Gets the message ID of the communication record.
	/// </summary>
	public string MessageId { get; init; }
	/// <summary>
	/// Gets the status of the communication record.
	/// </summary>
	public CommunicationJsonStatus Status { get; init; }
	/// <summary>
	/// Gets the delivery mode of the communication.
	/// </summary>
	public CommunicationJsonMode Mode { get; init; }
	/// <summary>
	/// Gets the associated user.
	/// </summary>
	public IdReferenceJson<long> User { get; init; }
	/// <summary>
	/// Gets the conversation associated with this communication.
	/// </summary>
	public CommunicationJsonConversation Conversation { get; init; }

	/// <inheritdoc/>
	[SourceReflection]
	public override string ToString( )
	{
		// Uses the same layout as the other records so logs of mixed record kinds read alike.
		var builder = new StringBuilder( );
		builder.Append( @"LollyLaw Communication " );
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
		builder.Append( "From = " );
		builder.Append( (object?)this.From );
		builder.Append( ", " );
		builder.Append( "To = " );
		builder.Append( (object?)this.To );
		builder.Append( ", " );
		builder.Append( "Message = " );
		builder.Append( (object?)this.Message );
		builder.Append( ", " );
		builder.Append( "MessageId = " );
		builder.Append( (object?)this.MessageId );
		builder.Append( ", " );
		builder.Append( "Status = " );
		// Status and Mode are not nullable, so their names print directly without an empty case.
		builder.Append( this.Status.ToString( ) );
		builder.Append( ", " );
		builder.Append( "Mode = " );
		builder.Append( this.Mode.ToString( ) );
		builder.Append( ", " );
		builder.Append( "User = " );
		builder.Append( (object?)this.User );
		builder.Append( ", " );
		builder.Append( "Conversation = " );
		// A non-null Conversation prints through its own ToString, nesting its full brace block
		// inside this one.
		builder.Append( (object?)this.Conversation );
		return true;
	}

	/// <inheritdoc/>
	[SourceReflection]
	public override int GetHashCode( )
	{
		unchecked
		{
			var hash = base.GetHashCode( );
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode( this.From );
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode( this.To );
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode( this.Message );
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode( this.MessageId );
			hash = hash * -1521134295 + EqualityComparer<CommunicationJsonStatus>.Default.GetHashCode( this.Status );
			hash = hash * -1521134295 + EqualityComparer<CommunicationJsonMode>.Default.GetHashCode( this.Mode );
			hash = hash * -1521134295 + EqualityComparer<IdReferenceJson<long>>.Default.GetHashCode( this.User );
			// Hashing the Conversation hashes its whole value, including its base members and
			// Contact, so changing any of those changes this hash.
			hash = hash * -1521134295 + EqualityComparer<CommunicationJsonConversation>.Default.GetHashCode( this.Conversation );
			return hash;
		}
	}

	/// <inheritdoc/>
	[SourceReflection]
	public virtual bool Equals( CommunicationJson? other ) => ReferenceEquals( this, other ) || base.Equals( other )
		&& EqualityComparer<string>.Default.Equals( this.From, other.From )
		&& EqualityComparer<string>.Default.Equals( this.To, other.To )
		&& EqualityComparer<string>.Default.Equals( this.Message, other.Message )
		&& EqualityComparer<string>.Default.Equals( this.MessageId, other.MessageId )
		&& EqualityComparer<CommunicationJsonStatus>.Default.Equals( this.Status, other.Status )
		&& EqualityComparer<CommunicationJsonMode>.Default.Equals( this.Mode, other.Mode )
		&& EqualityComparer<IdReferenceJson<long>>.Default.Equals( this.User, other.User )
		&& EqualityComparer<CommunicationJsonConversation>.Default.Equals( this.Conversation, other.Conversation );

	/// <summary>
	/// Initializes a new instance of the <see cref="CommunicationJson"/> record with data copied from the
	/// specified instance.
	/// </summary>
	/// <param name="original">The instance to copy.</param>
	[SourceReflection]
	protected CommunicationJson( CommunicationJson original ) : base( original )
	{
		this.From = original.From;
		this.To = original.To;
		this.Message = original.Message;
		this.MessageId = original.MessageId;
		this.Status = original.Status;
		this.Mode = original.Mode;
		this.User = original.User;
		// The Conversation reference is shared, not cloned, with the copy made by a
		// with-expression.
		this.Conversation = original.Conversation;
	}
	/// <summary>
	/// Initializes a new instance of the <see cref="CommunicationJson"/> record.
	/// </summary>
	public CommunicationJson( )
	{
	}
}
