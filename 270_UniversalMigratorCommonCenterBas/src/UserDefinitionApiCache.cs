/*
 * Definition cache for the users object definition that exposes common user fields as properties.
 * Each property is found by display label through WhereLabel, taking the first match. If a label
 * in the target system differs from the text used here, that property is left null.
 */
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase;

public class UserDefinitionApiCache : DefinitionApiCache
{
    public FieldDefinitionJson? Field_CellPhone { get; private set; }
    public FieldDefinitionJson? Field_DefaultRate { get; private set; }
    public FieldDefinitionJson? Field_FirstName { get; private set; }
    public FieldDefinitionJson? Field_MiddleName { get; private set; }
    public FieldDefinitionJson? Field_LastName { get; private set; }
    public FieldDefinitionJson? Field_FullName { get; private set; }
    public FieldDefinitionJson? Field_Initials { get; private set; }
    public FieldDefinitionJson? Field_WorkEmail { get; private set; }
    public FieldDefinitionJson? Field_WorkPhone { get; private set; }
    protected override void InitializeFields()
    {
        // The base initialization runs before the label lookups over Values.
        base.InitializeFields();

        // The labels are fixed English strings, and ??= keeps a value already set so that repeated
        // initialization does not overwrite it.
        Field_CellPhone ??= Values.WhereLabel("Cell Phone").FirstOrDefault();
        Field_DefaultRate ??= Values.WhereLabel("Default Rate").FirstOrDefault();
        Field_FirstName ??= Values.WhereLabel("First Name").FirstOrDefault();
        Field_MiddleName ??= Values.WhereLabel("Middle Name").FirstOrDefault();
        Field_LastName ??= Values.WhereLabel("Last Name").FirstOrDefault();
        Field_FullName ??= Values.WhereLabel("Full Name").FirstOrDefault();
        Field_Initials ??= Values.WhereLabel("Initials").FirstOrDefault();
        Field_WorkEmail ??= Values.WhereLabel("Work Email").FirstOrDefault();
        Field_WorkPhone ??= Values.WhereLabel("Work Phone").FirstOrDefault();
    }

    public UserDefinitionApiCache() : base(ProtectedObjectDefinitionNames.Users)
    {
    }
}
