/*
 * Turns each row of the legacy query into an immutable record and streams those records from a
 * database. ListAsync passes the static Parser to LegacyParser.ListAsync as the row factory,
 * together with the __SQL text, and then filters the resulting stream through
 * WhereIdIsNotDefaultAsync. Parser sets every required property from the row context and stores
 * all column values in Raw_Content. ToString, PrintMembers, GetHashCode, Equals and the copy
 * constructor are declared explicitly, so the compiler does not generate them. Each of them must
 * list the same properties, or printing, hashing, equality and cloning will disagree.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading;

using UniversalMigrator.Storage.Legacy;

using DatabaseConnectionType = UniversalMigrator.Storage.DatabaseConnectionType;

namespace UniversalMigrator.Extract.JalmeVan.Legacy;

internal partial record MatterParticipatingContact : LegacyBase<Int64>
{
    /// <summary>
    /// Records compare EqualityContract to tell their types apart. Returning this exact type keeps
    /// this record from equalling another LegacyBase&lt;Int64&gt; record that has the same
    /// inherited values.
    /// </summary>
    protected override Type EqualityContract
        => typeof( MatterParticipatingContact );

    /// <summary>
    /// Every property is required and init-only, so any object initializer must set all of them.
    /// Parser does this, and the copy constructor is exempt because it carries SetsRequiredMembers.
    /// </summary>
    public required Int64? ContactId { get; init; }

    public required Int64? EmployerOfId { get; init; }

    public required String MatterId { get; init; }

    public required Int64? StatusType_Id { get; init; }

    public required Int64? DisplayOrder { get; init; }

    public required String Side { get; init; }

    public required String Email_1 { get; init; }

    public required String Email_2 { get; init; }

    public required Int64? Phone_1 { get; init; }

    public required Int64? Phone_2 { get; init; }

    public required String Ext_1 { get; init; }

    public required String Ext_2 { get; init; }

    public required String Note { get; init; }

    public required String Memo { get; init; }

    public required DateOnly? Created_At { get; init; }

    /// <summary>
    /// The debugger display adds only ContactId, MatterId and StatusType_Id to the base display,
    /// each paired with its matching __ field. The other properties show up only in ToString.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
    {
        return base.GetDebuggerDisplayBuilder( Builder )

            .Postfix.AddExpression( ContactId, __ContactId )

            .Postfix.AddExpression( MatterId, __MatterId )

            .Postfix.AddExpression( StatusType_Id, __StatusType_Id )

            ;
    }

    /// <summary>
    /// This is the row factory that builds one record from the current row in Context. Id,
    /// StatusType_Id and DisplayOrder keep TryParseLong's result unchanged. ContactId,
    /// EmployerOfId, Phone_1 and Phone_2 are also passed through DefaultIsNull(0), and every text
    /// column is read with TryParseString(..., true).
    /// </summary>
    private static MatterParticipatingContact Parser( DataReaderParserContext Context )
    {
        return
            new MatterParticipatingContact
            {
                Id = Context.TryParseLong( __Id ),

                ContactId = Context.TryParseLong( __ContactId ).DefaultIsNull( 0 ),

                EmployerOfId = Context.TryParseLong( __EmployerOfId ).DefaultIsNull( 0 ),

                MatterId = Context.TryParseString( __MatterId, true ),

                StatusType_Id = Context.TryParseLong( __StatusType_Id ),

                DisplayOrder = Context.TryParseLong( __DisplayOrder ),

                Side = Context.TryParseString( __Side, true ),

                Email_1 = Context.TryParseString( __Email_1, true ),

                Email_2 = Context.TryParseString( __Email_2, true ),

                Phone_1 = Context.TryParseLong( __Phone_1 ).DefaultIsNull( 0 ),

                Phone_2 = Context.TryParseLong( __Phone_2 ).DefaultIsNull( 0 ),

                Ext_1 = Context.TryParseString( __Ext_1, true ),

                Ext_2 = Context.TryParseString( __Ext_2, true ),

                Note = Context.TryParseString( __Note, true ),

                Memo = Context.TryParseString( __Memo, true ),

                Created_At = Context.TryParseCustomDate( __Created_At ).OldIsNull( default( DateOnly? ) ),
                
                Raw_Content = Context.TryParseAllValues(),
            };
    }

    public static IAsyncEnumerable<MatterParticipatingContact> ListAsync( String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default )
    {
        String SQL = __SQL;
        // The private Parser method group converts to the factory delegate type that
        // LegacyParser.ListAsync expects.
        DataReaderParserFactory<MatterParticipatingContact, DataReaderParserContext> Parser = MatterParticipatingContact.Parser;

        // Token is forwarded to the legacy reader, and callers receive only the records that
        // WhereIdIsNotDefaultAsync lets through.
        return UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync( ConnectionString, ConnectionType, Parser, SQL, Token ).WhereIdIsNotDefaultAsync();
    }

    /// <summary>
    /// The output has the shape of a record ToString, but it starts with __n. PrintMembers here
    /// always returns true, so a space is always written before the closing brace.
    /// </summary>
    public override String ToString()
    {
        StringBuilder SB = new StringBuilder();

        SB.Append( __n );
        SB.Append( $"{ GetType().Name } {{" );

        if( this.PrintMembers( SB ) )
            SB.Append( ' ' );

        SB.Append( '}' );

        return SB.ToString();
    }

    /// <summary>
    /// PrintMembers is for debugging/visualizing the object instance.
    /// </summary>
    /// <returns>True if needs trailing space; False if not</returns>
    protected override Boolean PrintMembers( StringBuilder builder )
    {
        // If the base printed members of its own, __1 goes between those and this record's
        // members.
        if( base.PrintMembers( builder ) )
            builder.Append( __1 );

        builder.Append( nameof( ContactId ) );
        builder.Append( " = " );
        // Concatenating with "" turns null into an empty string, so a null ContactId prints as
        // "ContactId = " with nothing after it.
        builder.Append( ContactId + "" );
        builder.Append( nameof( EmployerOfId ) );
        builder.Append( " = " );
        builder.Append( EmployerOfId + "" );
        builder.Append( nameof( MatterId ) );
        builder.Append( " = " );
        builder.Append( MatterId + "" );
        builder.Append( nameof( StatusType_Id ) );
        builder.Append( " = " );
        builder.Append( StatusType_Id + "" );
        builder.Append( nameof( DisplayOrder ) );
        builder.Append( " = " );
        builder.Append( DisplayOrder + "" );
        builder.Append( nameof( Side ) );
        builder.Append( " = " );
        builder.Append( Side + "" );
        builder.Append( nameof( Email_1 ) );
        builder.Append( " = " );
        builder.Append( Email_1 + "" );
        builder.Append( nameof( Email_2 ) );
        builder.Append( " = " );
        builder.Append( Email_2 + "" );
        builder.Append( nameof( Phone_1 ) );
        builder.Append( " = " );
        builder.Append( Phone_1 + "" );
        builder.Append( nameof( Phone_2 ) );
        builder.Append( " = " );
        builder.Append( Phone_2 + "" );
        builder.Append( nameof( Ext_1 ) );
        builder.Append( " = " );
        builder.Append( Ext_1 + "" );
        builder.Append( nameof( Ext_2 ) );
        builder.Append( " = " );
        builder.Append( Ext_2 + "" );
        builder.Append( nameof( Note ) );
        builder.Append( " = " );
        builder.Append( Note + "" );
        builder.Append( nameof( Memo ) );
        builder.Append( " = " );
        builder.Append( Memo + "" );
        builder.Append( nameof( Created_At ) );
        builder.Append( " = " );
        builder.Append( Created_At + "" );

        return true;
    }

    #region IEquatable
    /// <summary>
    /// Starts from the base hash and folds in every property in declaration order as Hash * Factor
    /// + memberHash. A null member contributes 0. The member list must match Equals so that equal
    /// records hash alike.
    /// </summary>
    public override Int32 GetHashCode()
    {
        const Int32 Factor = -1521134295;

        Int32 Hash = base.GetHashCode();
        Hash = Hash * Factor + EqualityComparer<Int64?>.Default.GetHashCode( ContactId );
        Hash = Hash * Factor + EqualityComparer<Int64?>.Default.GetHashCode( EmployerOfId );
        // The ! only silences the nullable warning; a null MatterId still hashes to 0.
        Hash = Hash * Factor + EqualityComparer<String?>.Default.GetHashCode( MatterId! );
        Hash = Hash * Factor + EqualityComparer<Int64?>.Default.GetHashCode( StatusType_Id );
        Hash = Hash * Factor + EqualityComparer<Int64?>.Default.GetHashCode( DisplayOrder );
        Hash = Hash * Factor + EqualityComparer<String?>.Default.GetHashCode( Side! );
        Hash = Hash * Factor + EqualityComparer<String?>.Default.GetHashCode( Email_1! );
        Hash = Hash * Factor + EqualityComparer<String?>.Default.GetHashCode( Email_2! );
        Hash = Hash * Factor + EqualityComparer<Int64?>.Default.GetHashCode( Phone_1 );
        Hash = Hash * Factor + EqualityComparer<Int64?>.Default.GetHashCode( Phone_2 );
        Hash = Hash * Factor + EqualityComparer<String?>.Default.GetHashCode( Ext_1! );
        Hash = Hash * Factor + EqualityComparer<String?>.Default.GetHashCode( Ext_2! );
        Hash = Hash * Factor + EqualityComparer<String?>.Default.GetHashCode( Note! );
        Hash = Hash * Factor + EqualityComparer<String?>.Default.GetHashCode( Memo! );
        Hash = Hash * Factor + EqualityComparer<DateOnly?>.Default.GetHashCode( Created_At );

        return Hash;
    }
    /// <summary>
    /// Identical references return true at once. Otherwise other is dereferenced only after
    /// base.Equals succeeds, so null handling depends on the base returning false for null. String
    /// members compare ordinally and case-sensitively.
    /// </summary>
    public virtual Boolean Equals( MatterParticipatingContact? other ) => (Object)this == other || base.Equals( other ) && EqualityComparer<Int64?>.Default.Equals( ContactId, other!.ContactId ) && EqualityComparer<Int64?>.Default.Equals( EmployerOfId, other.EmployerOfId ) && EqualityComparer<String?>.Default.Equals( MatterId, other.MatterId ) && EqualityComparer<Int64?>.Default.Equals( StatusType_Id, other.StatusType_Id ) && EqualityComparer<Int64?>.Default.Equals( DisplayOrder, other.DisplayOrder ) && EqualityComparer<String?>.Default.Equals( Side, other.Side ) && EqualityComparer<String?>.Default.Equals( Email_1, other.Email_1 ) && EqualityComparer<String?>.Default.Equals( Email_2, other.Email_2 ) && EqualityComparer<Int64?>.Default.Equals( Phone_1, other.Phone_1 ) && EqualityComparer<Int64?>.Default.Equals( Phone_2, other.Phone_2 ) && EqualityComparer<String?>.Default.Equals( Ext_1, other.Ext_1 ) && EqualityComparer<String?>.Default.Equals( Ext_2, other.Ext_2 ) && EqualityComparer<String?>.Default.Equals( Note, other.Note ) && EqualityComparer<String?>.Default.Equals( Memo, other.Memo ) && EqualityComparer<DateOnly?>.Default.Equals( Created_At, other.Created_At );

    /// <summary>
    /// The record's clone calls this constructor for with-expressions. base(original) copies the
    /// inherited state. Any property left out here would stay default in every copy.
    /// </summary>
    [SetsRequiredMembers]
    protected MatterParticipatingContact( MatterParticipatingContact original ) : base( original )
    {
        this.ContactId = original.ContactId;
        this.EmployerOfId = original.EmployerOfId;
        this.MatterId = original.MatterId;
        this.StatusType_Id = original.StatusType_Id;
        this.DisplayOrder = original.DisplayOrder;
        this.Side = original.Side;
        this.Email_1 = original.Email_1;
        this.Email_2 = original.Email_2;
        this.Phone_1 = original.Phone_1;
        this.Phone_2 = original.Phone_2;
        this.Ext_1 = original.Ext_1;
        this.Ext_2 = original.Ext_2;
        this.Note = original.Note;
        this.Memo = original.Memo;
        this.Created_At = original.Created_At;
    }

    public MatterParticipatingContact()
    {
    }
    #endregion
}
