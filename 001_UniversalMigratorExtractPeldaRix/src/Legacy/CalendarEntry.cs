/*
 * Represents one row of the calendar table as an audited record keyed by calendar_sk. It loads the
 * whole table by passing a fixed select statement and the private Parser to
 * LegacyParser.ListAsync. Parser maps each column to a property: it runs the foreign keys and the
 * duration through ZeroIsNull, runs the UTC begin and end times through OldIsNull, and reads the
 * audit columns with the shared extension helpers. Every property declared here is required, so
 * any object initializer must set each one, even if only to null. Each new property must also be
 * added to the copy constructor, PrintMembers, GetHashCode and Equals.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PeldaRix.Legacy;

internal record CalendarEntry : AuditRecord<long>, IEquatable<CalendarEntry>
{
    public CalendarEntry()
    {
    }

    /// <summary>
    /// Copies the eleven properties declared here, while the base constructor copies the id and
    /// audit values. A property missing from this list would fall back to its default in a
    /// with-copy.
    /// </summary>
    [SetsRequiredMembers]
    protected CalendarEntry( CalendarEntry original ) : base( original )
    {
        MatterId = original.MatterId;
        Begin_Time_Utc = original.Begin_Time_Utc;
        End_Time_Utc = original.End_Time_Utc;
        Duration = original.Duration;
        Description = original.Description;
        Comments = original.Comments;
        Appoint_User_Sk = original.Appoint_User_Sk;
        AppointmentType_Picklist1Id = original.AppointmentType_Picklist1Id;
        AppointmentStatus_Picklist1Id = original.AppointmentStatus_Picklist1Id;
        Contact = original.Contact;
        Location = original.Location;
    }

    /// <summary>
    /// Filled from the dscb_sk column through ZeroIsNull, and nullable, so an entry can exist
    /// without this link.
    /// </summary>
    public required long? MatterId
    {
        get;
        init;
    }

    /// <summary>
    /// Both times are read from the _utc columns, unlike the audit timestamps inherited from
    /// AuditRecord, whose names mark them as local.
    /// </summary>
    public required DateTime? Begin_Time_Utc
    {
        get;
        init;
    }

    public required DateTime? End_Time_Utc
    {
        get;
        init;
    }

    /// <summary>
    /// Read from duration_nr on its own. The code does not check that it agrees with Begin_Time_Utc
    /// and End_Time_Utc.
    /// </summary>
    public required long? Duration
    {
        get;
        init;
    }

    public required string? Description
    {
        get;
        init;
    }

    public required string? Comments
    {
        get;
        init;
    }

    /// <summary>
    /// Read from appoint_user_sk through ZeroIsNull.
    /// </summary>
    public required long? Appoint_User_Sk
    {
        get;
        init;
    }

    /// <summary>
    /// The type and status ids come from appoint_type_sk and appoint_stat_sk respectively. Note
    /// that the initializer in Parser sets status before type; the order does not matter.
    /// </summary>
    public required long? AppointmentType_Picklist1Id
    {
        get;
        init;
    }

    public required long? AppointmentStatus_Picklist1Id
    {
        get;
        init;
    }

    public required string? Contact
    {
        get;
        init;
    }

    public required string? Location
    {
        get;
        init;
    }

    /// <summary>
    /// Adds only Description to the base debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
    {
        return base.GetDebuggerDisplayBuilder( Builder ).Data.Add( Description );
    }

    private static CalendarEntry Parser( DataReaderParserContext Context )
    {
        // Every column named here must appear in the select statement in ListAsync. The four audit
        // helpers read create_user_id, maint_user_id, create_date and maint_date by default, which
        // the select lists last. The assignments are independent of one another, so their order
        // here can differ from the declaration order.
        return new CalendarEntry()
        {
            Id = Context.TryParseLong( "calendar_sk" ),
            MatterId = Context.TryParseLong( "dscb_sk" ).ZeroIsNull(),
            Begin_Time_Utc = Context.TryParseDateTime( "date_time_beg_utc" ).OldIsNull(),
            End_Time_Utc = Context.TryParseDateTime( "date_time_end_utc" ).OldIsNull(),
            Duration = Context.TryParseLong( "duration_nr" ).ZeroIsNull(),
            Description = Context.TryParseString( "desc_long", true ),
            Comments = Context.TryParseString( "comments_long", true ),
            Contact = Context.TryParseString( "contact_name", true ),
            Location = Context.TryParseString( "location", true ),
            Appoint_User_Sk = Context.TryParseLong( "appoint_user_sk" ).ZeroIsNull(),
            AppointmentStatus_Picklist1Id = Context.TryParseLong( "appoint_stat_sk" ).ZeroIsNull(),
            AppointmentType_Picklist1Id = Context.TryParseLong( "appoint_type_sk" ).ZeroIsNull(),
            Created_By_UserId = Context.Created_By(),
            Updated_By_UserId = Context.Updated_By(),
            Created_At_Local = Context.Created_At(),
            Updated_At_Local = Context.Updated_At(),
        };
    }

    public static IAsyncEnumerable<CalendarEntry> ListAsync( string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default )
    {
        // Selects sixteen columns, which are exactly the twelve that Parser reads by name plus the
        // four audit columns.
        string SelectStatement = "select calendar_sk, dscb_sk, date_time_beg_utc, date_time_end_utc, duration_nr, desc_long, comments_long, appoint_user_sk, appoint_type_sk, appoint_stat_sk, contact_name, location, create_user_id, create_date, maint_user_id, maint_date from calendar";

        return LegacyParser.ListAsync<CalendarEntry>( ConnectionString, ConnectionType, Parser, SelectStatement, Token );
    }

    public override string ToString()
    {
        StringBuilder Buffer = new StringBuilder();
        Buffer.Append( "CalendarEntry" );
        Buffer.Append( " { " );

        if( PrintMembers( Buffer ) )
            Buffer.Append( ' ' );

        Buffer.Append( '}' );
        return Buffer.ToString();
    }

    protected override bool PrintMembers( StringBuilder builder )
    {
        // Base members are printed first, then this type's properties in declaration order. Null
        // values print as nothing after " = ".
        if( base.PrintMembers( builder ) )
            builder.Append( ", " );

        builder.Append( nameof( MatterId ) );
        builder.Append( " = " );
        builder.Append( MatterId );
        builder.Append( ", " );

        builder.Append( nameof( Begin_Time_Utc ) );
        builder.Append( " = " );
        builder.Append( Begin_Time_Utc );
        builder.Append( ", " );

        builder.Append( nameof( End_Time_Utc ) );
        builder.Append( " = " );
        builder.Append( End_Time_Utc );
        builder.Append( ", " );

        builder.Append( nameof( Duration ) );
        builder.Append( " = " );
        builder.Append( Duration );
        builder.Append( ", " );

        builder.Append( nameof( Description ) );
        builder.Append( " = " );
        builder.Append( Description );
        builder.Append( ", " );

        builder.Append( nameof( Comments ) );
        builder.Append( " = " );
        builder.Append( Comments );
        builder.Append( ", " );

        builder.Append( nameof( Appoint_User_Sk ) );
        builder.Append( " = " );
        builder.Append( Appoint_User_Sk );
        builder.Append( ", " );

        builder.Append( nameof( AppointmentType_Picklist1Id ) );
        builder.Append( " = " );
        builder.Append( AppointmentType_Picklist1Id );
        builder.Append( ", " );
        builder.Append( nameof( AppointmentStatus_Picklist1Id ) );
        builder.Append( " = " );
        builder.Append( AppointmentStatus_Picklist1Id );
        builder.Append( ", " );

        builder.Append( nameof( Contact ) );
        builder.Append( " = " );
        builder.Append( Contact );
        builder.Append( ", " );

        builder.Append( nameof( Location ) );
        builder.Append( " = " );
        builder.Append( Location );

        return true;
    }

    public override int GetHashCode()
    {
        // Adds the eleven properties to the base hash in declaration order, matching the order
        // that Equals compares them in.
        int HashCode = base.GetHashCode();
        HashCode = ( HashCode * -1521134295 ) + EqualityComparer<long?>.Default.GetHashCode( MatterId );
        HashCode = ( HashCode * -1521134295 ) + EqualityComparer<DateTime?>.Default.GetHashCode( Begin_Time_Utc );
        HashCode = ( HashCode * -1521134295 ) + EqualityComparer<DateTime?>.Default.GetHashCode( End_Time_Utc );
        HashCode = ( HashCode * -1521134295 ) + EqualityComparer<long?>.Default.GetHashCode( Duration );
        HashCode = ( HashCode * -1521134295 ) + EqualityComparer<string?>.Default.GetHashCode( Description );
        HashCode = ( HashCode * -1521134295 ) + EqualityComparer<string?>.Default.GetHashCode( Comments );
        HashCode = ( HashCode * -1521134295 ) + EqualityComparer<long?>.Default.GetHashCode( Appoint_User_Sk );
        HashCode = ( HashCode * -1521134295 ) + EqualityComparer<long?>.Default.GetHashCode( AppointmentType_Picklist1Id );
        HashCode = ( HashCode * -1521134295 ) + EqualityComparer<long?>.Default.GetHashCode( AppointmentStatus_Picklist1Id );
        HashCode = ( HashCode * -1521134295 ) + EqualityComparer<string?>.Default.GetHashCode( Contact );
        HashCode = ( HashCode * -1521134295 ) + EqualityComparer<string?>.Default.GetHashCode( Location );
        return HashCode;
    }

    public virtual bool Equals( CalendarEntry? other )
    {
        // Returns false for null and true for the same reference. Otherwise it checks the base,
        // including the audit values, and then each of the eleven properties, stopping at the
        // first difference.
        return ( other is not null ) &&
            ( ReferenceEquals( this, other ) || ( ( ( ( ( ( ( ( ( ( ( base.Equals( other ) && EqualityComparer<long?>.Default.Equals( MatterId, other.MatterId ) ) && EqualityComparer<DateTime?>.Default.Equals( Begin_Time_Utc, other.Begin_Time_Utc ) ) && EqualityComparer<DateTime?>.Default.Equals( End_Time_Utc, other.End_Time_Utc ) ) && EqualityComparer<long?>.Default.Equals( Duration, other.Duration ) ) && EqualityComparer<string?>.Default.Equals( Description, other.Description ) ) && EqualityComparer<string?>.Default.Equals( Comments, other.Comments ) ) && EqualityComparer<long?>.Default.Equals( Appoint_User_Sk, other.Appoint_User_Sk ) ) && EqualityComparer<long?>.Default.Equals( AppointmentType_Picklist1Id, other.AppointmentType_Picklist1Id ) ) && EqualityComparer<long?>.Default.Equals( AppointmentStatus_Picklist1Id, other.AppointmentStatus_Picklist1Id ) ) && EqualityComparer<string?>.Default.Equals( Contact, other.Contact ) ) && EqualityComparer<string?>.Default.Equals( Location, other.Location ) ) );
    }
}
