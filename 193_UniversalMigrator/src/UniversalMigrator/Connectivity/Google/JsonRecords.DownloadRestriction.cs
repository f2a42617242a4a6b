/*
 * Defines an immutable record that holds two download-restriction flags, with its record members
 * written out by hand. ToString wraps the PrintMembers output in a type-named brace pair. Equals
 * and GetHashCode extend the JsonRecord results with both flags, and a protected copy constructor
 * serves with-expressions.
 */
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Google;

public record DownloadRestrictionJson: JsonRecord
{
    override protected Type EqualityContract
    => typeof( DownloadRestrictionJson );

    public bool RestrictedForReaders
    { get; init; }

    public bool RestrictedForWriters
    { get; init; }

    override public string ToString()
    {
        var builder
        = new StringBuilder()
        .Append	( "DownloadRestrictionJson { " );

        // PrintMembers always returns true here, so a space always comes before the closing brace.
        var result
        = builder
        .Append	( PrintMembers( builder ) ? " " : "" )
        .Append	( '}' )
        .ToString();
        
        return result;
    }
    
    override protected bool PrintMembers(StringBuilder builder)
    {
        // The "; " separator is written only when the base printed members, so the text never
        // starts with a stray separator.
        if( base.PrintMembers(builder) )
        {
            builder.Append("; ");
        }
        
        builder.Append( nameof( RestrictedForReaders ) );
        builder.Append( ": " );
        builder.Append( RestrictedForReaders.ToString() );
        
        builder.Append( nameof( RestrictedForWriters ) );
        builder.Append( ": " );
        builder.Append( RestrictedForWriters.ToString() );
        
        return true;
    }

    /// <summary>
    /// The running hash is multiplied by -1521134295 before each flag's hash is added, so swapping
    /// the two flag values changes the result.
    /// </summary>
    override public int GetHashCode()
    => (base.GetHashCode() * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(RestrictedForReaders)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(RestrictedForWriters);

    virtual public bool Equals( DownloadRestrictionJson? other )
    => (object)this == other || (
        base.Equals((JsonRecord?)other) &&
        EqualityComparer<bool>.Default.Equals(RestrictedForReaders, other.RestrictedForReaders) &&
        EqualityComparer<bool>.Default.Equals(RestrictedForWriters, other.RestrictedForWriters)
        );
    
    /// <summary>
    /// Copies the base part first through base(original) and then both flags, as a with-expression
    /// needs.
    /// </summary>
    protected DownloadRestrictionJson
    (
        DownloadRestrictionJson original
    )
    : base(original)
    {
        RestrictedForReaders = original.RestrictedForReaders;
        RestrictedForWriters = original.RestrictedForWriters;
    }

    public DownloadRestrictionJson
    ()
    {
    }
}
