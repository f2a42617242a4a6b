/*
 * Models one row of the calendar_participant table as an audited record that points back to its
 * calendar entry through CalendarEntryId. It is loaded like CalendarEntry, with a fixed select
 * statement and the private Parser passed to LegacyParser.ListAsync. The calendar link is a plain
 * long, while the legal entity link is nullable. The audit columns come from the shared extension
 * helpers, and each new property must be added to the copy constructor, PrintMembers, GetHashCode
 * and Equals.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PeldaRix.Legacy;

internal record CalendarEntryParticipant : AuditRecord<long>, IEquatable<CalendarEntryParticipant>
{
    public CalendarEntryParticipant()
    {
    }

    /// <summary>
    /// Copies the four properties declared here and leaves the id and audit values to the base
    /// constructor; a property left out would be lost in a with-copy.
    /// </summary>
    [SetsRequiredMembers]
    protected CalendarEntryParticipant( CalendarEntryParticipant original ) : base( original )
    {
        CalendarEntryId = original.CalendarEntryId;
        LegalEntityId = original.LegalEntityId;
        DisplayName = original.DisplayName;
        Address = original.Address;
    }

    /// <summary>
    /// Unlike LegalEntityId, this value is not passed through ZeroIsNull and cannot be null. Since
    /// TryParseLong's result is assigned to it directly, a zero in calendar_sk is kept as 0.
    /// </summary>
    public required long CalendarEntryId
    {
        get;
        init;
    }

    /// <summary>
    /// Read from legalentity_sk through ZeroIsNull.
    /// </summary>
    public required long? LegalEntityId
    {
        get;
        init;
    }

    public required string? DisplayName
    {
        get;
        init;
    }

    public required string? Address
    {
        get;
        init;
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
    {
        return base.GetDebuggerDisplayBuilder( Builder ).Data.Add( DisplayName );
    }

    /// <summary>
    /// Reads five columns by name plus the four audit columns through the helpers' default names;
    /// all nine must appear in the select statement.
    /// </summary>
    private static CalendarEntryParticipant Parser( DataReaderParserContext Context )
    {
        return new CalendarEntryParticipant()
        {
            Id = Context.TryParseLong( "calendar_participant_sk" ),
            CalendarEntryId = Context.TryParseLong( "calendar_sk" ),
            LegalEntityId = Context.TryParseLong( "legalentity_sk" ).ZeroIsNull(),
            DisplayName = Context.TryParseString( "display_name", true ),
            Address = Context.TryParseString( "address", true ),
            Created_By_UserId = Context.Created_By(),
            Updated_By_UserId = Context.Updated_By(),
            Created_At_Local = Context.Created_At(),
            Updated_At_Local = Context.Updated_At(),
        };
    }

    public static IAsyncEnumerable<CalendarEntryParticipant> ListAsync( string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default )
    {
        // The nine columns here match the nine that Parser reads.
        string SelectStatement = "select calendar_participant_sk, calendar_sk, legalentity_sk, display_name, address, create_user_id, create_date, maint_user_id, maint_date from calendar_participant";

        return LegacyParser.ListAsync<CalendarEntryParticipant>( ConnectionString, ConnectionType, Parser, SelectStatement, Token );
    }

    public override string ToString()
    {
        StringBuilder Buffer = new StringBuilder();
        Buffer.Append( "CalendarEntryParticipant" );
        Buffer.Append( " { " );

        if( PrintMembers( Buffer ) )
            Buffer.Append( ' ' );

        Buffer.Append( '}' );
        return Buffer.ToString();
    }

    protected override bool PrintMembers( StringBuilder builder )
    {
        // Base members, including the audit values, come first, then the four properties in
        // declaration order.
        if( base.PrintMembers( builder ) )
            builder.Append( ", " );

        builder.Append( nameof( CalendarEntryId ) );
        builder.Append( " = " );
        builder.Append( CalendarEntryId );
        builder.Append( ", " );

        builder.Append( nameof( LegalEntityId ) );
        builder.Append( " = " );
        builder.Append( LegalEntityId );
        builder.Append( ", " );

        builder.Append( nameof( DisplayName ) );
        builder.Append( " = " );
        builder.Append( DisplayName );
        builder.Append( ", " );

        builder.Append( nameof( Address ) );
        builder.Append( " = " );
        builder.Append( Address );

        return true;
    }

    public override int GetHashCode()
    {
        // Folds the four properties into the base hash in the same order that Equals compares
        // them.
        int HashCode = base.GetHashCode();
        HashCode = ( HashCode * -1521134295 ) + EqualityComparer<long>.Default.GetHashCode( CalendarEntryId );
        HashCode = ( HashCode * -1521134295 ) + EqualityComparer<long?>.Default.GetHashCode( LegalEntityId );
        HashCode = ( HashCode * -1521134295 ) + EqualityComparer<string?>.Default.GetHashCode( DisplayName );
        HashCode = ( HashCode * -1521134295 ) + EqualityComparer<string?>.Default.GetHashCode( Address );
        return HashCode;
    }

    public virtual bool Equals( CalendarEntryParticipant? other )
    {
        // Returns false for null and true for the same reference. Otherwise it requires the base
        // to match, then CalendarEntryId, LegalEntityId, DisplayName and Address in turn.
        return ( other is not null ) &&
            ( ReferenceEquals( this, other ) || ( ( ( ( base.Equals( other ) && EqualityComparer<long>.Default.Equals( CalendarEntryId, other.CalendarEntryId ) ) && EqualityComparer<long?>.Default.Equals( LegalEntityId, other.LegalEntityId ) ) && EqualityComparer<string?>.Default.Equals( DisplayName, other.DisplayName ) ) && EqualityComparer<string?>.Default.Equals( Address, other.Address ) ) );
    }
}
