/*
 * Turns forward and backward slashes in a key into colons, so both separators compare as one.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public static class AttributeHelpers {

    public static String NormalizeKey(String Value) {
        return Value
            .Replace("/", ":", StringComparison.InvariantCultureIgnoreCase)
            .Replace("\\", ":", StringComparison.InvariantCultureIgnoreCase)
            ;
    }

}
