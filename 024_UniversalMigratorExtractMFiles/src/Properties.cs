/*
 * Declares one cache class per vault property that the creators look up. Each constructor fixes
 * the data types the property may have and the names it may go by, such as either "Email" or
 * "Email 1" for the first address. The contact classes use the plain base class, while the case
 * classes pass MatterObjectDefinitionApiCache as the type argument.
 */
using UniversalMigrator.Connectivity.MFiles;

namespace UniversalMigrator.Extract.MFiles;

// The vault's property definitions that the creators read, found by data type and name. Contact
// properties may sit on any of the contact object types; matter properties must apply to the
// matter object type.

internal class Property_Email1 : NamedPropertyDefinitionApiCache
{
    /// <summary>
    /// The type list comes first and the names second, both as collection expressions, and every
    /// class follows this same shape.
    /// </summary>
    public Property_Email1() : base([DataType.TextLine], ["Email", "Email 1"]) { }
}

internal class Property_Email2 : NamedPropertyDefinitionApiCache
{
    public Property_Email2() : base([DataType.TextLine], ["Email 2"]) { }
}

internal class Property_Phone_Cell : NamedPropertyDefinitionApiCache
{
    public Property_Phone_Cell() : base([DataType.TextLine], ["Cell Phone", "Mobile Phone"]) { }
}

internal class Property_Phone_Other : NamedPropertyDefinitionApiCache
{
    /// <summary>
    /// Of these classes, only this one lists the bare name "Phone"; the cell class lists "Cell
    /// Phone" and "Mobile Phone" only.
    /// </summary>
    public Property_Phone_Other() : base([DataType.TextLine], ["Other Phone", "Phone"]) { }
}

internal class Property_Phone_Fax : NamedPropertyDefinitionApiCache
{
    public Property_Phone_Fax() : base([DataType.TextLine], ["Fax"]) { }
}

internal class Property_Address_Line1 : NamedPropertyDefinitionApiCache
{
    public Property_Address_Line1() : base([DataType.TextLine], ["Address Line 1", "Street Address"]) { }
}

internal class Property_Address_Line2 : NamedPropertyDefinitionApiCache
{
    public Property_Address_Line2() : base([DataType.TextLine], ["Address Line 2"]) { }
}

internal class Property_Address_City : NamedPropertyDefinitionApiCache
{
    public Property_Address_City() : base([DataType.TextLine], ["City"]) { }
}

/// <summary>
/// Takes either "State" or "Region", so vaults that label the field either way are covered.
/// </summary>
internal class Property_Address_Region : NamedPropertyDefinitionApiCache
{
    public Property_Address_Region() : base([DataType.TextLine], ["State", "Region"]) { }
}

internal class Property_Address_PostalCode : NamedPropertyDefinitionApiCache
{
    public Property_Address_PostalCode() : base([DataType.TextLine], ["Postal Code", "ZIP Code"]) { }
}

internal class Property_Case_Number : NamedPropertyDefinitionApiCache<MatterObjectDefinitionApiCache>
{
    public Property_Case_Number() : base([DataType.TextLine], ["Case Number", "Matter Number"]) { }
}

internal class Property_Case_Description : NamedPropertyDefinitionApiCache<MatterObjectDefinitionApiCache>
{
    /// <summary>
    /// Unlike the other text properties, which take TextLine only, Description accepts both
    /// TextArea and TextLine.
    /// </summary>
    public Property_Case_Description() : base([DataType.TextArea, DataType.TextLine], ["Description"]) { }
}

/// <summary>
/// Date Opened and Date Closed accept only the Date type, so a text property with the same name
/// does not qualify.
/// </summary>
internal class Property_Case_DateOpened : NamedPropertyDefinitionApiCache<MatterObjectDefinitionApiCache>
{
    public Property_Case_DateOpened() : base([DataType.Date], ["Date Opened"]) { }
}

internal class Property_Case_DateClosed : NamedPropertyDefinitionApiCache<MatterObjectDefinitionApiCache>
{
    public Property_Case_DateClosed() : base([DataType.Date], ["Date Closed"]) { }
}

/// <summary>
/// Client and Practice Area accept single and multi-select lookups alike.
/// </summary>
internal class Property_Case_Client : NamedPropertyDefinitionApiCache<MatterObjectDefinitionApiCache>
{
    public Property_Case_Client() : base([DataType.Lookup, DataType.MultiSelectLookup], ["Client"]) { }
}

internal class Property_Case_PracticeArea : NamedPropertyDefinitionApiCache<MatterObjectDefinitionApiCache>
{
    public Property_Case_PracticeArea() : base([DataType.Lookup, DataType.MultiSelectLookup], ["Practice Area"]) { }
}
