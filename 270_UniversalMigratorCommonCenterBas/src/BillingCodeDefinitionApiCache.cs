/*
 * Binds a definition cache to the BillingCodes object definition and adds nothing beyond the base
 * field setup.
 */
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Connectivity.CenterBase.Disk;

namespace UniversalMigrator.Common.CenterBase;

public class BillingCodeDefinitionApiCache
  : DefinitionApiCache
{
  protected override void InitializeFields()
  {
    base.InitializeFields();
  }

  public BillingCodeDefinitionApiCache()
    : base(ProtectedObjectDefinitionNames.BillingCodes)
  {
  }
}
