/*
 * Maps value list and item ids to migration packet types and string ids, and picks an object's
 * parent. The injected definition caches supply the vault-specific ids of matters, clients,
 * companies, contacts and practice areas. Document categories, users, document files and file
 * versions use fixed ValueListI ids. GetBaseType classifies a value list, GetCustomType refines it
 * for custom objects, GetId builds the id for the classified type, and GetParentId chains
 * GetParent into GetId.
 */
using System.Data;
using UniversalMigrator.Connectivity.MFiles;
using UniversalMigrator.Extract.MFiles.Agents;
using UniversalMigrator.Storage;
using C = System.Collections.Generic.EnumerableExtensions;

namespace UniversalMigrator.Extract.MFiles;

internal class ParentIdResolver : AsyncInitializer
{
    /// <summary>
    /// Each cache's Value may be null when the vault lacks that definition; the comparisons below
    /// then skip it, because a non-null id never equals a null Value?.Id.
    /// </summary>
    public required MatterObjectDefinitionApiCache Matter { protected get; init; }
    public required ClientObjectDefinitionApiCache Client { protected get; init; }
    public required CompanyObjectDefinitionApiCache Company { protected get; init; }
    public required ContactObjectDefinitionApiCache Contact { protected get; init; }
    public required PracticeAreaValueListDefinitionApiCache PracticeArea { protected get; init; }

    /// <summary>
    /// ActualType is the base packet type. CustomType equals it, except for custom objects, where
    /// it becomes AgentHelpers.GetObjectDefinitionId(ValueListId).
    /// </summary>
    public GetCustomTypeResult GetCustomType(long? ValueListId)
    {
        var actualType = GetBaseType(ValueListId);
        var customType = actualType;

        if (customType == MigrationDbContextTables.CustomObjectDefinitionPacket)
            customType = AgentHelpers.GetObjectDefinitionId(ValueListId);

        return new GetCustomTypeResult
        {
            ActualType = actualType,
            CustomType = customType
        };
    }

    /// <summary>
    /// Branch order decides ties: the resolved definitions are checked before the fixed ValueListI
    /// ids. Client, company and contact all collapse to ContactPacket. Any unrecognized id falls
    /// through to a custom object definition.
    /// </summary>
    public string GetBaseType(long? ValueListId)
    {
        string result;

        // A null id yields Constants.Empty rather than a packet type.
        if (!ValueListId.HasValue)
            result = Constants.Empty;
        else if (ValueListId == Matter.Value?.Id)
            result = MigrationDbContextTables.MatterPacket;
        else if (ValueListId == Client.Value?.Id)
            result = MigrationDbContextTables.ContactPacket;
        else if (ValueListId == Company.Value?.Id)
            result = MigrationDbContextTables.ContactPacket;
        else if (ValueListId == Contact.Value?.Id)
            result = MigrationDbContextTables.ContactPacket;
        else if (ValueListId == PracticeArea.Value?.Id)
            result = MigrationDbContextTables.PracticeAreaPacket;
        else if (ValueListId == (long)ValueListI.DocumentCategory)
            result = MigrationDbContextTables.DocumentCategoryPacket;
        else if (ValueListId == (long)ValueListI.User)
            result = MigrationDbContextTables.UserPacket;
        else if (ValueListId == (long)ValueListI.DocumentFile)
            result = MigrationDbContextTables.DocumentFilePacket;
        else if (ValueListId == (long)ValueListI.DocumentFileVersion)
            result = MigrationDbContextTables.DocumentFileVersionPacket;
        else
            result = MigrationDbContextTables.CustomObjectDefinitionPacket;

        return result;
    }

    /// <summary>
    /// Object ids come from the object's version type id and id, and lookup ids from their object
    /// type and id; a null input yields the empty result.
    /// </summary>
    public (string Id, GetCustomTypeResult Type) GetId(ObjectJson Input) => GetId(Input?.Version?.TypeId, Input?.Version?.Id);
    public (string Id, GetCustomTypeResult Type) GetId(LookupJson Input) => GetId(Input?.ObjectType, Input?.Id);

    /// <summary>
    /// Returns an empty id and empty types when either argument is null, and also for document
    /// files and file versions, which match no branch below.
    /// </summary>
    public (string Id, GetCustomTypeResult Type) GetId(long? ValueListId, long? Id)
    {
        var result = (Id: Constants.Empty, ActualType: Constants.Empty, CustomType: Constants.Empty);

        if (ValueListId.HasValue && Id.HasValue)
        {
            var type = GetCustomType(ValueListId);
            var actualType = type.ActualType;
            var customType = type.CustomType;

            // Matter, contact, custom object and practice area ids combine the value list and the
            // item id through GetObjectId. Document categories and users use the item id alone,
            // since GetBaseType only assigns them for fixed value list ids.
            if (actualType == MigrationDbContextTables.MatterPacket)
                result = (AgentHelpers.GetObjectId(ValueListId, Id), actualType, customType);
            else if (actualType == MigrationDbContextTables.ContactPacket)
                result = (AgentHelpers.GetObjectId(ValueListId, Id), actualType, customType);
            else if (actualType == MigrationDbContextTables.CustomObjectDefinitionPacket)
                result = (AgentHelpers.GetObjectId(ValueListId, Id), actualType, customType);
            else if (actualType == MigrationDbContextTables.PracticeAreaPacket)
                result = (AgentHelpers.GetObjectId(ValueListId, Id), actualType, customType);
            else if (actualType == MigrationDbContextTables.DocumentCategoryPacket)
                result = (AgentHelpers.GetDocumentCategoryId(Id), actualType, customType);
            else if (actualType == MigrationDbContextTables.UserPacket)
                result = (AgentHelpers.GetUserId(Id), actualType, customType);
        }

        // Repackages the three-field tuple into the public shape of an id plus a
        // GetCustomTypeResult.
        return (result.Id, new() { ActualType = result.ActualType, CustomType = result.CustomType });
    }

    public (string Id, GetCustomTypeResult Type) GetParentId(ObjectJson Input)
    {
        // With no parent, GetId receives nulls and returns the all-empty result.
        var parent = GetParent(Input);

        return GetId(parent?.ObjectType, parent?.Id);
    }

    /// <summary>
    /// Only populated lookups, single and multi-select, are considered. A matter wins over a
    /// client, then a company, then a contact; within a type the first lookup found is taken.
    /// Returns null when none match.
    /// </summary>
    public LookupJson? GetParent(ObjectJson Input)
    {
        // Each selected value of a multi-select lookup becomes its own candidate. The candidates
        // are then grouped by the object type they point to.
        var lookups = C.EmptyIfNull(Input?.Properties).Where(x => x.TypedValue?.HasValue is true && (x.TypedValue.DataType == DataType.MultiSelectLookup || x.TypedValue.DataType == DataType.Lookup)).SelectMany(x => x.GetLookupValues(), (x, y) => y).ToLookup(x => x.ObjectType);
        var parent = lookups.TryGetValue(Matter.Value?.Id).FirstOrDefault() ?? lookups.TryGetValue(Client.Value?.Id).FirstOrDefault() ?? lookups.TryGetValue(Company.Value?.Id).FirstOrDefault() ?? lookups.TryGetValue(Contact.Value?.Id).FirstOrDefault();

        return parent;
    }
}
