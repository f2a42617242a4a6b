using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum BillingSettingSecondaryTaxRuleValue
{
  Unknown = 0,
  Pre = 1,
  Post = 2,
}
