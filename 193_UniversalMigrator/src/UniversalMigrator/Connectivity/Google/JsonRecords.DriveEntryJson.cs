/*
 * Defines an immutable record that pairs two optional DownloadRestrictionJson values. It has the
 * same hand-written ToString, PrintMembers, equality, hashing and copy members as the other JSON
 * records. The nested values are printed, compared and hashed through their own members.
 */
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Google;

public record DriveEntryJsonDownloadRestrictions: JsonRecord
{
    override protected Type EqualityContract
    => typeof( DriveEntryJsonDownloadRestrictions );

    public DownloadRestrictionJson? ItemDownloadRestriction
    { get; init; }

    public DownloadRestrictionJson? EffectiveDownloadRestrictionWithContext
    { get; init; }

    override public string ToString()
    {
        var builder
        = new StringBuilder()
        .Append	( "DriveEntryJsonDownloadRestrictions { " );

        var result
        = builder
        .Append	( PrintMembers( builder ) ? " " : "" )
        .Append	( '}' )
        .ToString();
        
        return result;
    }
    
    override protected bool PrintMembers(StringBuilder builder)
    {
        if( base.PrintMembers(builder) )
        {
            builder.Append("; ");
        }
        
        builder.Append( nameof( ItemDownloadRestriction ) );
        builder.Append( ": " );
        // Append(object) writes the nested record's ToString, or nothing when it is null, so a
        // missing restriction prints as an empty value.
        builder.Append( ItemDownloadRestriction );
        
        builder.Append( nameof( EffectiveDownloadRestrictionWithContext ) );
        builder.Append( ": " );
        builder.Append( EffectiveDownloadRestrictionWithContext );
        
        return true;
    }

    /// <summary>
    /// EqualityComparer.Default hashes a null restriction to 0 and otherwise calls the nested
    /// record's GetHashCode.
    /// </summary>
    override public int GetHashCode()
    => (base.GetHashCode() * -1521134295 + EqualityComparer<DownloadRestrictionJson?>.Default.GetHashCode(ItemDownloadRestriction)) * -1521134295 + EqualityComparer<DownloadRestrictionJson?>.Default.GetHashCode(EffectiveDownloadRestrictionWithContext);

    /// <summary>
    /// Two nulls count as equal and one null as unequal; two non-null restrictions compare by value
    /// through their record equality.
    /// </summary>
    virtual public bool Equals( DriveEntryJsonDownloadRestrictions? other )
    => (object)this == other || (
        base.Equals((JsonRecord?)other) &&
        EqualityComparer<DownloadRestrictionJson?>.Default.Equals(ItemDownloadRestriction, other.ItemDownloadRestriction) &&
        EqualityComparer<DownloadRestrictionJson?>.Default.Equals(EffectiveDownloadRestrictionWithContext, other.EffectiveDownloadRestrictionWithContext)
        );
    
    protected DriveEntryJsonDownloadRestrictions
    (
        DriveEntryJsonDownloadRestrictions original
    )
    : base(original)
    {
        // Only references are copied, so the copy and the original share the same nested
        // restriction instances, whose flags are init-only.
        ItemDownloadRestriction = original.ItemDownloadRestriction;
        EffectiveDownloadRestrictionWithContext = original.EffectiveDownloadRestrictionWithContext;
    }

    public DriveEntryJsonDownloadRestrictions
    ()
    {
    }
}
