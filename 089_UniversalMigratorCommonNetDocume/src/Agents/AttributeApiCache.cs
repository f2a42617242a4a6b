/*
 * Resolves which NetDocuments cabinet attributes hold the legacy document id, the matter and the
 * client (contact) values. Each cache subclass of AttributeApiCacheBase supplies two things: a
 * lookup for its attribute definition, and an exception explaining how to configure the attribute
 * when none is found. The legacy id lookup matches the cabinet attribute list against a configured
 * name or a fixed set of default names. The matter and contact lookups each take one position from
 * the shared matter attribute cache. DefaultAttributeNames provides the fallback names, which are
 * used for matching and listed in error messages.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using UniversalMigrator.Connectivity.NetDocuments;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity;

namespace UniversalMigrator.Common.NetDocuments.Agents;

/// <summary>
/// Fixed attribute names used as fallbacks when no custom name is configured; only LegacyDocId is
/// used for matching here, while Matter and Contact appear only in error text.
/// </summary>
internal static class DefaultAttributeNames
{
    public static ImmutableArray<string> Contact { get; } =
        [ClientSchemaWithContactConstants.aattr_sys_clientsys_x00E1_x00E1__39,
            ClientSchemaWithContactConstants.aattr_sys_clientsys_x0049_x00ed__39];
    public static ImmutableArray<string> Matter { get; } = [MatterSchemaConstants.aattr_sys_matterattr1,
        MatterSchemaConstants.aattr_sys_matterSys_x00E1_x00E1__39];
    public static ImmutableArray<string> DocumentType1 { get; } =
        [CommonSchemaConstants.aattr_sys_commonattr1,
            CommonSchemaConstants.aattr_sys_commonattr2,
            CommonSchemaConstants.aattr_sys_commonattr3,
            CommonSchemaConstants.aattr_sys_commonattr4,
            CommonSchemaConstants.aattr_sys_commonattr5,
            CommonSchemaConstants.aattr_sys_commonattr6,
            CommonSchemaConstants.aattr_sys_commonattr7,
            CommonSchemaConstants.aattr_sys_commonattr8,
            CommonSchemaConstants.aattr_sys_commonattr7_1,
            CommonSchemaConstants.aattr_sys_commonattr8_1];
    public static ImmutableArray<string> DocumentType2 { get; } =
        [CommonSchemaConstants.aattr_sys_commonSys_x00E1_x00E1__39,
            CommonSchemaConstants.aattr_sys_commonSys_x00F2_x00F2__39,
            CommonSchemaConstants.aattr_sys_commonSys_x00ED__39,
            CommonSchemaConstants.aattr_sys_commonSys_x00ED__3912,
            CommonSchemaConstants.aattr_sys_commonSys_x00ED__395,
            CommonSchemaConstants.aattr_sys_commonSys_x00F2_x00F2__39,
            CommonSchemaConstants.aattr_sys_commonSys_x00ED__3910,
            CommonSchemaConstants.aattr_sys_commonSys_x00ED__3910,
            CommonSchemaConstants.aattr_sys_commonSys_x00F2_x00F2__39,
            CommonSchemaConstants.aattr_sys_commonSys_x00ED__3910];
    public static ImmutableArray<string> Comment { get; } =
        [MarshalConstants.aattr_sys_marshalUnverified_x0020_Re_x002d_Index_x0020_Comment,
            CommonSchemaConstants.aattr_sys_commonSys_x00ED__3910,
            CommonSchemaConstants.aattr_sys_commonSys_x00ED__3910,
            CommonSchemaConstants.aattr_sys_commonSys_x00ED__3911];
    public static ImmutableArray<string> UniversalId { get; } =
        [CommonSchemaConstants.aattr_sys_commonSys_x00E1_x00E1__3912];
    public static ImmutableArray<string> LegacyDocId { get; } =
        [CommonSchemaConstants.aattr_sys_commonSys_x00F2_x00F2__3912,
            CommonSchemaConstants.aattr_sys_commonSys_x00ED__3912];
}


/// <summary>
/// Finds the single non-lookup text attribute in the cabinet that stores legacy document ids.
/// </summary>
public class LegacyDocIdAttributeApiCache : AttributeApiCacheBase
{
    public required Configure_CustomLegacyDocIdAttributeName Options { protected get; init; }
    public required CabinetAttributesApiCache CabinetAttributes { protected get; init; }

    /// <summary>
    /// A configured name takes precedence over the defaults; the defaults are not consulted when a
    /// name is set. Candidates must be non-lookup and of type FreeText or Text, and the final set
    /// is reduced with OnlyOrDefault.
    /// </summary>
    protected override async Task<CabinetAttributeDefinitionJson?> GetValueAsync()
    {
        CabinetAttributeDefinitionJson? found = null;
        // The configured name is compared against the attribute name as stored, without stripping
        // whitespace.
        if (Options.TryGetValue().IsNotBlank())
            found ??= CabinetAttributes.Values
                .Where(x => !x.IsLookup()
                    && x.GetAttributeDefinitionType() is AttributeDefinitionType.FreeText
                         or AttributeDefinitionType.Text
                    && x.Name!.AsText().Equals(Options.TryGetValue()))
                .OnlyOrDefault();
        else
        {
            var Names = DefaultAttributeNames.LegacyDocId;
            found ??= CabinetAttributes.Values
                .Where(x => !x.IsLookup()
                    && x.GetAttributeDefinitionType() is AttributeDefinitionType.FreeText
                         or AttributeDefinitionType.Text)
                .Where(Attribute => Names.Any(Name => Name.AsText().Equals(Attribute.Name!.WithoutWhitespace())))
                .OnlyOrDefault();
        }

        return found;
    }

    /// <summary>
    /// The message lists the configured name followed by the default names.
    /// </summary>
    protected override Exception GetMissingAttributeException()
    {
        var DefaultNames = DefaultAttributeNames.LegacyDocId.AsEnumerable();
        var Names = new List<string?>();
        Names.Add(Options.TryGetValue());
        Names.Add(DefaultNames);
        // Blank entries are dropped before joining. For example, with no name configured, only the
        // two LegacyDocId defaults appear, separated by a comma.
        var NamesString = Names.WhereIsNotBlank().JoinComma();
        // The message parts are joined into separate lines.
        return new InvalidOperationException(new[] {
            "No valid free-text legacyid attribute found",
            NexusFormattingConstants.SUCCESSFUL_MIGRATION,
            "- Set Configure:NetDocuments:LegacyDocIdAttributeName to the name in cabinet of the contact attribute (" +
            NamesString
        }.JoinLine());
    }
}

/// <summary>
/// Takes the matter attribute from the matter attribute cache rather than searching the cabinet by
/// name.
/// </summary>
public class MatterAttributeApiCache : AttributeApiCacheBase
{
    public required MatterAttributesApiCache Cache { protected get; init; }
    public required Configure_CustomMatterAttributeName Options { protected get; init; }

    /// <summary>
    /// Index 0 of the MatterAttributesApiCache values is taken as the matter attribute. TryGetValue
    /// is given the index, and its result is returned directly.
    /// </summary>
    protected override async Task<CabinetAttributeDefinitionJson?> GetValueAsync()
    {
        return Cache.Values.TryGetValue(0);
    }

    /// <summary>
    /// Options is read only here, to name the configured value in the error text alongside the
    /// Matter defaults.
    /// </summary>
    protected override Exception GetMissingAttributeException()
    {
        var DefaultNames = DefaultAttributeNames.Matter.AsEnumerable();
        var Names = new List<string?>();
        Names.Add(Options.TryGetValue());
        Names.Add(DefaultNames);
        var NamesString = Names.WhereIsNotBlank().JoinComma();
        return new InvalidOperationException(new[] {
            "No valid matter attribute found",
            NexusFormattingConstants.SUCCESSFUL_MIGRATION,
            " - Create a cabinet attribute named Matter or Sal - Matter",
            "- Set Configure:NetDocuments:MatterAttributeName to the name in cabinet of the contact attribute (" +
            NamesString
        }.JoinLine());
    }
}

/// <summary>
/// Reads the client attribute from the same MatterAttributesApiCache that the matter cache uses.
/// </summary>
public class ContactAttributeApiCache : AttributeApiCacheBase
{
    public required MatterAttributesApiCache Cache { protected get; init; }
    public required Configure_CustomContactAttributeName Options { protected get; init; }

    /// <summary>
    /// Takes the second entry (index 1), so this depends on the cache ordering its values with the
    /// matter attribute first and the client attribute second.
    /// </summary>
    protected override async Task<CabinetAttributeDefinitionJson?> GetValueAsync()
    {
        return Cache.Values.TryGetValue(1);
    }

    /// <summary>
    /// Lists the configured contact name and the Contact defaults, skipping blanks, as the hint
    /// text.
    /// </summary>
    protected override Exception GetMissingAttributeException()
    {
        var DefaultNames = DefaultAttributeNames.Contact.AsEnumerable();
        var Names = new List<string?>();
        Names.Add(Options.TryGetValue());
        Names.Add(DefaultNames);
        var NamesString = Names.WhereIsNotBlank().JoinComma();
        return new InvalidOperationException(new[] {
            "No valid client attribute found",
            NexusFormattingConstants.SUCCESSFUL_MIGRATION,
            "- Set Configure:NetDocuments:ContactAttributeName to the name in cabinet of the contact attribute (" +
            NamesString
        }.JoinLine());
    }
}
