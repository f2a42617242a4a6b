/*
 * Converts NetDocuments attribute IDs between a lower and an upper range 1000 apart, and derives a
 * description ID by adding 10000 to the upper form. Each conversion accepts a definition record or
 * a raw ID and applies its offset at most once.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public static class AttributeDefinitions {

    const Int64 UpperOffset = 1000;
    const Int64 DescriptionOffset = 10000;

    #region Lower

    public static Int64 NormalizeIdLower(this AttributeDefinitionJson This) {
        return NormalizeIdLower(This.Id);
    }
    public static Int64 NormalizeIdLower(this CabinetAttributeDefinitionJson This) {
        return NormalizeIdLower(This.Id);
    }

    /// <summary>
    /// Convert an uppercase built-in ND attribute ID to it's legacy lowercase
    /// counterpart. Returns non-built-in IDs as-is).
    /// </summary>
    /// <example>
    /// Client Name from 2067 to 1067
    /// Matter Name from 1983 to 983
    /// </example>
    public static Int64 NormalizeIdLower(Int64 AttributeId) {
        // Subtracts once only, so 1000 becomes 0 and 3500 becomes 2500.
        if (AttributeId >= UpperOffset) {
            AttributeId -= UpperOffset;
        }
        return AttributeId;
    }

    #endregion
    #region Upper

    public static Int64 NormalizeIdUpper(this AttributeDefinitionJson This) {
        return NormalizeIdUpper(This.Id);
    }
    public static Int64 NormalizeIdUpper(this CabinetAttributeDefinitionJson This) {
        return NormalizeIdUpper(This.Id);
    }

    /// <summary>
    /// Adds 1000 only up to and including 1000: 67 becomes 1067, 1000 becomes 2000.
    /// </summary>
    public static Int64 NormalizeIdUpper(Int64 AttributeId) {
        if (AttributeId <= UpperOffset) {
            AttributeId += UpperOffset;
        }
        return AttributeId;
    }

    #endregion

    #region DescriptionId

    public static Int64 DescriptionId(this AttributeDefinitionJson This) {
        return DescriptionId(This.Id);
    }

    public static Int64 DescriptionId(Int64 AttributeId) {
        // Example: 67 becomes 1067, then 11067; an ID above 10000 stays as it is.
        AttributeId = NormalizeIdUpper(AttributeId);
        if (AttributeId <= DescriptionOffset) {
            AttributeId += DescriptionOffset;
        }
        return AttributeId;
    }

    #endregion


}
