/*
 * Builds the names to request for one list field definition from its entity property name, with
 * FieldTypeKinds.Parse deciding whether to point at a related item's Title.
 */
#nullable enable
using System.Linq;

namespace UniversalMigrator.Connectivity.Sharepoint.Endpoints;

public static class ListFieldDefinitionJsonExtensions
{
    public static List<string> FieldNames(this ListFieldDefinitionJson This)
    {
        List<string> Result = [];

        string? EntityPropertyName = This.EntityPropertyName;
        if (EntityPropertyName is not null && EntityPropertyName.IsNotBlank())
        {
            // "Author" with code 20 or 7 gives ["Author.Title"], and with code 2 gives ["Author"].
            // A null or blank name skips this block and returns an empty list.
            FieldTypeKind FieldType = FieldTypeKinds.Parse(This.FieldTypeKind);
            if (FieldType == FieldTypeKind.User)
            {
                Result.Add(EntityPropertyName + ".Title");
            }
            else if (FieldType == FieldTypeKind.Lookup)
            {
                Result.Add(EntityPropertyName + ".Title");
            }
            else
            {
                Result.Add(EntityPropertyName);
            }

        }
        return Result.WhereIsNotBlank().ToList();
    }
}
