/*
 * Definition cache for the postal-address object definition that exposes its standard address
 * fields as properties. After the base initialization runs, each property is resolved from Values
 * against the matching default field definition. A property stays null when no field matches.
 */
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase;

public class PostalAddressDefinitionApiCache : DefinitionApiCacheBase
{
    public FieldDefinitionJson? Field_Street1 { get; private set; }
    public FieldDefinitionJson? Field_Street2 { get; private set; }
    public FieldDefinitionJson? Field_Street3 { get; private set; }
    public FieldDefinitionJson? Field_City { get; private set; }
    public FieldDefinitionJson? Field_County { get; private set; }
    public FieldDefinitionJson? Field_Region { get; private set; }
    public FieldDefinitionJson? Field_PostalCode { get; private set; }
    public FieldDefinitionJson? Field_Country { get; private set; }

    protected override void InitializeFields()
    {
        base.InitializeFields();

        // ??= keeps a field that was already found, so running initialization again does not
        // replace an earlier match.
        Field_Street1 ??= Values.FindField(DefaultObjectDefinitions.PostalAddress, x => x.Address1);
        Field_Street2 ??= Values.FindField(DefaultObjectDefinitions.PostalAddress, x => x.Address2);
        Field_Street3 ??= Values.FindField(DefaultObjectDefinitions.PostalAddress, x => x.Address3);

        Field_City ??= Values.FindField(DefaultObjectDefinitions.PostalAddress, x => x.City);
        Field_County ??= Values.FindField(DefaultObjectDefinitions.PostalAddress, x => x.County);
        Field_Region ??= Values.FindField(DefaultObjectDefinitions.PostalAddress, x => x.Region);
        Field_PostalCode ??= Values.FindField(DefaultObjectDefinitions.PostalAddress, x => x.PostalCode);
        Field_Country ??= Values.FindField(DefaultObjectDefinitions.PostalAddress, x => x.Country);
    }

    /// <summary>
    /// Unlike the other definition caches, this one derives from DefinitionApiCacheBase and is
    /// keyed by a default definition rather than a protected name.
    /// </summary>
    public PostalAddressDefinitionApiCache() : base(DefaultObjectDefinitions.PostalAddress)
    {
    }
}
