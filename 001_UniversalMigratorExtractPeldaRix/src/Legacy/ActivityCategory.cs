/*
 * Models one row of the act_cat table as an immutable record keyed by a long id. It loads the
 * whole table by passing a fixed select statement and the private Parser to
 * LegacyParser.ListAsync, and Parser builds a record from each reader context. The raw type code
 * is stored next to its parsed ActivityCategoryType, so a code that ActivityCategoryTypes does not
 * recognise is kept as text even though the enum says Unknown. The copy constructor, PrintMembers,
 * GetHashCode and Equals each name every property, so a new property has to be added to all four.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PeldaRix.Legacy;

internal record ActivityCategory : IdRecord<long>, IEquatable<ActivityCategory>
{
    public ActivityCategory()
    {
    }

    /// <summary>
    /// SetsRequiredMembers tells the compiler that this constructor fills the required properties,
    /// which lets with-expressions call it. It copies only this type's four properties and leaves
    /// the base constructor to copy the id.
    /// </summary>
    [SetsRequiredMembers]
    protected ActivityCategory( ActivityCategory original ) : base( original )
    {
        ActivityCategoryType = original.ActivityCategoryType;
        ActivityCategoryTypeCode = original.ActivityCategoryTypeCode;
        ReferenceCode = original.ReferenceCode;
        Subject = original.Subject;
    }

    public required ActivityCategoryType ActivityCategoryType
    {
        get;
        init;
    }

    public required string? ActivityCategoryTypeCode
    {
        get;
        init;
    }

    public required string? ReferenceCode
    {
        get;
        init;
    }

    public required string? Subject
    {
        get;
        init;
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
    {
        return base.GetDebuggerDisplayBuilder( Builder )
            .Data.Add( Subject )
            .Postfix.Add( ReferenceCode );
    }

    private static ActivityCategory Parser( DataReaderParserContext Context )
    {
        // The code is read once and used twice: it is parsed into the enum and also stored raw.
        // For example, "task" gives Task with code "task", and "MEETING" gives Unknown but keeps
        // "MEETING".
        string? ActivityCategoryTypeCode = Context.TryParseString( "act_cat_type", true );
        ActivityCategoryType ActivityCategoryType = ActivityCategoryTypes.Parse( ActivityCategoryTypeCode );

        return new ActivityCategory()
        {
            Id = Context.TryParseLong( "act_cat_sk" ),
            ActivityCategoryType = ActivityCategoryType,
            ActivityCategoryTypeCode = ActivityCategoryTypeCode,
            ReferenceCode = Context.TryParseString( "act_cat_ref", true ),
            Subject = Context.TryParseString( "act_cat_subj", true ),
        };
    }

    public static IAsyncEnumerable<ActivityCategory> ListAsync( string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default )
    {
        // The column names selected here must match the names that Parser reads.
        string SelectStatement = "select act_cat_sk, act_cat_type, act_cat_ref, act_cat_subj from act_cat";

        return LegacyParser.ListAsync<ActivityCategory>( ConnectionString, ConnectionType, Parser, SelectStatement, Token );
    }

    public override string ToString()
    {
        StringBuilder Buffer = new StringBuilder();
        Buffer.Append( "ActivityCategory" );
        Buffer.Append( " { " );

        // PrintMembers here always returns true, so a space is always written before the closing
        // brace, giving output such as "ActivityCategory { Id = 5, ..., Subject = Filing }".
        if( PrintMembers( Buffer ) )
            Buffer.Append( ' ' );

        Buffer.Append( '}' );
        return Buffer.ToString();
    }

    protected override bool PrintMembers( StringBuilder builder )
    {
        // Base members are printed first, and the comma is written only when the base reports that
        // it printed something. A null string appends nothing, so the output can end with "Subject
        // = " and no value.
        if( base.PrintMembers( builder ) )
            builder.Append( ", " );

        builder.Append( nameof( ActivityCategoryType ) );
        builder.Append( " = " );
        builder.Append( ActivityCategoryType.ToString() );
        builder.Append( ", " );

        builder.Append( nameof( ActivityCategoryTypeCode ) );
        builder.Append( " = " );
        builder.Append( ActivityCategoryTypeCode );
        builder.Append( ", " );

        builder.Append( nameof( ReferenceCode ) );
        builder.Append( " = " );
        builder.Append( ReferenceCode );
        builder.Append( ", " );

        builder.Append( nameof( Subject ) );
        builder.Append( " = " );
        builder.Append( Subject );

        return true;
    }

    public override int GetHashCode()
    {
        // Each property is folded in with a multiply-and-add step in a fixed order, and the int
        // arithmetic wraps on overflow in the default unchecked context. Records that are equal
        // under Equals hash alike because both methods cover the same properties.
        int HashCode = base.GetHashCode();
        HashCode = ( HashCode * -1521134295 ) + EqualityComparer<ActivityCategoryType>.Default.GetHashCode( ActivityCategoryType );
        HashCode = ( HashCode * -1521134295 ) + EqualityComparer<string?>.Default.GetHashCode( ActivityCategoryTypeCode );
        HashCode = ( HashCode * -1521134295 ) + EqualityComparer<string?>.Default.GetHashCode( ReferenceCode );
        HashCode = ( HashCode * -1521134295 ) + EqualityComparer<string?>.Default.GetHashCode( Subject );
        return HashCode;
    }

    public virtual bool Equals( ActivityCategory? other )
    {
        // Returns false for null and true for the same reference. Otherwise the base comparison
        // and then each property, in declaration order, must match, stopping at the first
        // difference.
        return ( other is not null ) &&
            ( ReferenceEquals( this, other ) || ( ( ( ( base.Equals( other ) && EqualityComparer<ActivityCategoryType>.Default.Equals( ActivityCategoryType, other.ActivityCategoryType ) ) && EqualityComparer<string?>.Default.Equals( ActivityCategoryTypeCode, other.ActivityCategoryTypeCode ) ) && EqualityComparer<string?>.Default.Equals( ReferenceCode, other.ReferenceCode ) ) && EqualityComparer<string?>.Default.Equals( Subject, other.Subject ) ) );
    }
}
