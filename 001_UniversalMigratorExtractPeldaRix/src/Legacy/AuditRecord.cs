/*
 * Adds the shared audit values, the creating and updating user ids and their local timestamps, on
 * top of the legacy record base, for any id type T that is equatable. Derived records fill these
 * values from the reader through the DataReaderParserContextExtensions helpers. Each derived
 * record chains its copy constructor, PrintMembers, GetHashCode and Equals through this type, so
 * the audit values take part in copying, display and equality.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PeldaRix.Legacy;

internal record AuditRecord<T> : LegacyRecord<T>, IEquatable<AuditRecord<T>> where T : IEquatable<T>
{
    /// <summary>
    /// A record built without an initializer starts with empty user ids rather than null, and with
    /// null timestamps. The object initializers in the derived Parsers overwrite all four values.
    /// </summary>
    public AuditRecord()
    {
        Created_By_UserId = string.Empty;
        Updated_By_UserId = string.Empty;
    }

    [SetsRequiredMembers]
    protected AuditRecord( AuditRecord<T> original ) : base( original )
    {
        Created_By_UserId = original.Created_By_UserId;
        Updated_By_UserId = original.Updated_By_UserId;
        Created_At_Local = original.Created_At_Local;
        Updated_At_Local = original.Updated_At_Local;
    }

    /// <summary>
    /// Unlike the properties of the derived records, the audit properties are not required, so an
    /// object initializer may leave them out.
    /// </summary>
    public string? Created_By_UserId
    {
        get;
        init;
    }

    public string? Updated_By_UserId
    {
        get;
        init;
    }

    public DateTime? Created_At_Local
    {
        get;
        init;
    }

    public DateTime? Updated_At_Local
    {
        get;
        init;
    }

    public override string ToString()
    {
        StringBuilder Buffer = new StringBuilder();
        // This writes the plain name "AuditRecord" without the type argument; the derived records
        // shown here write their own ToString with their own names.
        Buffer.Append( "AuditRecord" );
        Buffer.Append( " { " );

        if( PrintMembers( Buffer ) )
            Buffer.Append( ' ' );

        Buffer.Append( '}' );
        return Buffer.ToString();
    }

    protected override bool PrintMembers( StringBuilder builder )
    {
        // The audit values are printed after the base members. A null user id or timestamp appends
        // nothing after " = ".
        if( base.PrintMembers( builder ) )
            builder.Append( ", " );

        builder.Append( nameof( Created_By_UserId ) );
        builder.Append( " = " );
        builder.Append( Created_By_UserId );
        builder.Append( ", " );

        builder.Append( nameof( Updated_By_UserId ) );
        builder.Append( " = " );
        builder.Append( Updated_By_UserId );
        builder.Append( ", " );
        builder.Append( nameof( Created_At_Local ) );
        builder.Append( " = " );
        builder.Append( Created_At_Local );
        builder.Append( ", " );

        builder.Append( nameof( Updated_At_Local ) );
        builder.Append( " = " );
        builder.Append( Updated_At_Local );

        return true;
    }

    public override int GetHashCode()
    {
        // Uses the same multiply-and-add chain as the derived records, applied to the four audit
        // values on top of the base hash.
        int HashCode = base.GetHashCode();
        HashCode = ( HashCode * -1521134295 ) + EqualityComparer<string?>.Default.GetHashCode( Created_By_UserId );
        HashCode = ( HashCode * -1521134295 ) + EqualityComparer<string?>.Default.GetHashCode( Updated_By_UserId );
        HashCode = ( HashCode * -1521134295 ) + EqualityComparer<DateTime?>.Default.GetHashCode( Created_At_Local );
        HashCode = ( HashCode * -1521134295 ) + EqualityComparer<DateTime?>.Default.GetHashCode( Updated_At_Local );
        return HashCode;
    }

    public virtual bool Equals( AuditRecord<T>? other )
    {
        // Requires the base equality first, then the two user ids and the two timestamps in that
        // order, stopping at the first mismatch.
        return ( other is not null ) &&
            ( ReferenceEquals( this, other ) || ( ( ( ( base.Equals( other ) && EqualityComparer<string?>.Default.Equals( Created_By_UserId, other.Created_By_UserId ) ) && EqualityComparer<string?>.Default.Equals( Updated_By_UserId, other.Updated_By_UserId ) ) && EqualityComparer<DateTime?>.Default.Equals( Created_At_Local, other.Created_At_Local ) ) && EqualityComparer<DateTime?>.Default.Equals( Updated_At_Local, other.Updated_At_Local ) ) );
    }
}
