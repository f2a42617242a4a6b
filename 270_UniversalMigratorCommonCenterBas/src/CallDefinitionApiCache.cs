/*
 * Binds a definition cache to the Calls object definition and resolves one extra field, the cell
 * phone, by label.
 */
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Connectivity.CenterBase.Disk;

namespace UniversalMigrator.Common.CenterBase;

public class CallDefinitionApiCache
  : DefinitionApiCache
{
  public FieldDefinitionJson? Field_CellPhone { get; private set; }

  protected override void InitializeFields()
  {
    base.InitializeFields();

    // Looked up in Values by the exact label "Cell Phone"; stays null if no entry carries that
    // label.
    if (Field_CellPhone == null)
    {
      Field_CellPhone = Values
        .WhereLabel("Cell Phone")
        .FirstOrDefault();
    }

  }
  public CallDefinitionApiCache()
    : base(ProtectedObjectDefinitionNames.Calls)
  {
  }
}
