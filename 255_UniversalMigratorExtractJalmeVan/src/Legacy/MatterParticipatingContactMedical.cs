/*
 * Turns each legacy row holding a MatterId, two patient ids, two provider ids, a doctor id and two
 * notes into an immutable record, and streams such records from a database. ListAsync hands the
 * static Parser and __SQL to LegacyParser.ListAsync and filters the stream through
 * WhereIdIsNotDefaultAsync. ToString, PrintMembers, GetHashCode, Equals and the copy constructor
 * are declared explicitly rather than generated, so a property added to the record must be added
 * to Parser and to all five of them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading;

using UniversalMigrator.Storage.Legacy;

using DatabaseConnectionType = UniversalMigrator.Storage.DatabaseConnectionType;

namespace UniversalMigrator.Extract.JalmeVan.Legacy;

internal partial record MatterParticipatingContactMedical : LegacyBase<Int64>
{
    /// <summary>
    /// Returning this exact type keeps record equality from matching a different
    /// LegacyBase&lt;Int64&gt; record whose inherited values happen to match.
    /// </summary>
    protected override Type EqualityContract
        => typeof( MatterParticipatingContactMedical );

    public required String MatterId { get; init; }

    public required Int64? Patient_Id_1 { get; init; }

    public required Int64? Patient_Id_2 { get; init; }

    public required Int64? Provider_Id_1 { get; init; }

    public required Int64? Provider_Id_2 { get; init; }

    public required Int64? Doctor_Id { get; init; }

    public required String Patient_Note { get; init; }

    public required String Provider_Note { get; init; }

    /// <summary>
    /// Unlike the debugger display of the sibling contact record, this one shows MatterId and all
    /// five id properties but neither note.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
    {
        return base.GetDebuggerDisplayBuilder( Builder )

            .Postfix.AddExpression( MatterId, __MatterId )

            .Postfix.AddExpression( Patient_Id_1, __Patient_Id_1 )

            .Postfix.AddExpression( Patient_Id_2, __Patient_Id_2 )

            .Postfix.AddExpression( Provider_Id_1, __Provider_Id_1 )

            .Postfix.AddExpression( Provider_Id_2, __Provider_Id_2 )

            .Postfix.AddExpression( Doctor_Id, __Doctor_Id )

            ;
    }

    /// <summary>
    /// Builds one record from the current reader row. Id keeps TryParseLong's result unchanged,
    /// while the five patient, provider and doctor ids are also passed through DefaultIsNull(0).
    /// Both notes and MatterId use TryParseString(..., true), and Raw_Content keeps every column
    /// value.
    /// </summary>
    private static MatterParticipatingContactMedical Parser( DataReaderParserContext Context )
    {
        return
            new MatterParticipatingContactMedical
            {
                Id = Context.TryParseLong( __Id ),
                
                MatterId = Context.TryParseString( __MatterId, true ),

                Patient_Id_1 = Context.TryParseLong( __Patient_Id_1 ).DefaultIsNull( 0 ),

                Patient_Id_2 = Context.TryParseLong( __Patient_Id_2 ).DefaultIsNull( 0 ),

                Provider_Id_1 = Context.TryParseLong( __Provider_Id_1 ).DefaultIsNull( 0 ),

                Provider_Id_2 = Context.TryParseLong( __Provider_Id_2 ).DefaultIsNull( 0 ),

                Doctor_Id = Context.TryParseLong( __Doctor_Id ).DefaultIsNull( 0 ),

                Patient_Note = Context.TryParseString( __Patient_Note, true ),

                Provider_Note = Context.TryParseString( __Provider_Note, true ),

                Raw_Content = Context.TryParseAllValues(),
            };
    }

    /// <summary>
    /// The cancellation token goes straight to LegacyParser.ListAsync. The private Parser method
    /// group becomes the row factory delegate, and the result is filtered by
    /// WhereIdIsNotDefaultAsync before it reaches the caller.
    /// </summary>
    public static IAsyncEnumerable<MatterParticipatingContactMedical> ListAsync( String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default )
    {
        String SQL = __SQL;
        DataReaderParserFactory<MatterParticipatingContactMedical, DataReaderParserContext> Parser = MatterParticipatingContactMedical.Parser;

        return UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync( ConnectionString, ConnectionType, Parser, SQL, Token ).WhereIdIsNotDefaultAsync();
    }

    /// <summary>
    /// Writes __n, then the type name and a brace, then the members. PrintMembers here always
    /// returns true, so a space always comes before the closing brace.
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
        // __1 is appended only when the base reports that it printed something, so this record's
        // members follow the inherited ones.
        if( base.PrintMembers( builder ) )
            builder.Append( __1 );

        builder.Append( nameof( MatterId ) );
        builder.Append( " = " );
        // Adding "" prints a null value as nothing, so a missing Doctor_Id appears as "Doctor_Id =
        // ".
        builder.Append( MatterId + "" );
        builder.Append( nameof( Patient_Id_1 ) );
        builder.Append( " = " );
        builder.Append( Patient_Id_1 + "" );
        builder.Append( nameof( Patient_Id_2 ) );
        builder.Append( " = " );
        builder.Append( Patient_Id_2 + "" );
        builder.Append( nameof( Provider_Id_1 ) );
        builder.Append( " = " );
        builder.Append( Provider_Id_1 + "" );
        builder.Append( nameof( Provider_Id_2 ) );
        builder.Append( " = " );
        builder.Append( Provider_Id_2 + "" );
        builder.Append( nameof( Doctor_Id ) );
        builder.Append( " = " );
        builder.Append( Doctor_Id + "" );
        builder.Append( nameof( Patient_Note ) );
        builder.Append( " = " );
        builder.Append( Patient_Note + "" );
        builder.Append( nameof( Provider_Note ) );
        builder.Append( " = " );
        builder.Append( Provider_Note + "" );

        return true;
    }

    #region IEquatable
    /// <summary>
    /// Each property is folded into the base hash in declaration order with Hash * Factor +
    /// memberHash, and null members contribute 0. This list has to stay in step with Equals.
    /// </summary>
    public override Int32 GetHashCode()
    {
        const Int32 Factor = -1521134295;

        Int32 Hash = base.GetHashCode();
        Hash = Hash * Factor + EqualityComparer<String?>.Default.GetHashCode( MatterId! );
        Hash = Hash * Factor + EqualityComparer<Int64?>.Default.GetHashCode( Patient_Id_1 );
        Hash = Hash * Factor + EqualityComparer<Int64?>.Default.GetHashCode( Patient_Id_2 );
        Hash = Hash * Factor + EqualityComparer<Int64?>.Default.GetHashCode( Provider_Id_1 );
        Hash = Hash * Factor + EqualityComparer<Int64?>.Default.GetHashCode( Provider_Id_2 );
        Hash = Hash * Factor + EqualityComparer<Int64?>.Default.GetHashCode( Doctor_Id );
        Hash = Hash * Factor + EqualityComparer<String?>.Default.GetHashCode( Patient_Note! );
        Hash = Hash * Factor + EqualityComparer<String?>.Default.GetHashCode( Provider_Note! );

        return Hash;
    }
    /// <summary>
    /// Identical references return true immediately. other is dereferenced only after base.Equals
    /// succeeds, and the note strings compare ordinally and case-sensitively.
    /// </summary>
    public virtual Boolean Equals( MatterParticipatingContactMedical? other ) => (Object)this == other || base.Equals( other ) && EqualityComparer<String?>.Default.Equals( MatterId, other!.MatterId ) && EqualityComparer<Int64?>.Default.Equals( Patient_Id_1, other.Patient_Id_1 ) && EqualityComparer<Int64?>.Default.Equals( Patient_Id_2, other.Patient_Id_2 ) && EqualityComparer<Int64?>.Default.Equals( Provider_Id_1, other.Provider_Id_1 ) && EqualityComparer<Int64?>.Default.Equals( Provider_Id_2, other.Provider_Id_2 ) && EqualityComparer<Int64?>.Default.Equals( Doctor_Id, other.Doctor_Id ) && EqualityComparer<String?>.Default.Equals( Patient_Note, other.Patient_Note ) && EqualityComparer<String?>.Default.Equals( Provider_Note, other.Provider_Note );

    /// <summary>
    /// Record cloning and with-expressions use this constructor. SetsRequiredMembers lets it
    /// satisfy the required properties without an initializer, and it copies each property after
    /// base(original) copies the inherited ones.
    /// </summary>
    [SetsRequiredMembers]
    protected MatterParticipatingContactMedical( MatterParticipatingContactMedical original ) : base( original )
    {
        this.MatterId = original.MatterId;
        this.Patient_Id_1 = original.Patient_Id_1;
        this.Patient_Id_2 = original.Patient_Id_2;
        this.Provider_Id_1 = original.Provider_Id_1;
        this.Provider_Id_2 = original.Provider_Id_2;
        this.Doctor_Id = original.Doctor_Id;
        this.Patient_Note = original.Patient_Note;
        this.Provider_Note = original.Provider_Note;
    }

    /// <summary>
    /// Parser's object initializer uses this constructor, so every required property must still be
    /// set there.
    /// </summary>
    public MatterParticipatingContactMedical()
    {
    }
    #endregion
}
