/*
 * Equality comparers that treat environment ids as equal when their normalized FullName strings
 * match. The string comparer parses both strings with EnvId.Create and defers to the object
 * comparer, so ids written differently but normalizing alike compare equal.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;


public static class EnvIdComparers {

    public static IEqualityComparer < string >
        StringComparer { get; }


    public static IEqualityComparer < EnvId >
        ObjectComparer { get; }


    static EnvIdComparers() {

        StringComparer = new EnvIdComparer_String();
        ObjectComparer = new EnvIdComparer_EnvId();
    }
}



internal class EnvIdComparer_EnvId : IEqualityComparer < EnvId > {

    /// <summary>
    /// Two null ids give two null names and so compare equal.
    /// </summary>
    public bool Equals( EnvId? x, EnvId? y ) {
        var A = x?.Normalize()?.FullName;
        var B = y?.Normalize()?.FullName;


        return A == B;
    }


    public int GetHashCode( [ DisallowNull ] EnvId obj ) {
        var o = obj.Normalize();
        // StringComparer here resolves to System.StringComparer, not the EnvIdComparers property.
        return StringComparer.InvariantCulture.GetHashCode( o.FullName );
    }
}


internal class EnvIdComparer_String : IEqualityComparer < string > {

    public bool Equals( string? x, string? y ) {
        var A = EnvId.Create( x.Coalesce() );
        var B = EnvId.Create( y.Coalesce() );

        return EnvIdComparers.ObjectComparer.Equals( A, B );
    }


    public int GetHashCode( [ DisallowNull ] string obj ) {
        var o = EnvId.Create( obj ).Normalize();
        return StringComparer.InvariantCulture.GetHashCode( o.FullName );
    }
}
