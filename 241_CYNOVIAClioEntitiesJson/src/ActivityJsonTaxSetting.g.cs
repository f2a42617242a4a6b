using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum ActivityJsonTaxSetting
{
  Unknown = 0,
  No_Tax = 1,
  Tax_1_Only = 2,
  Tax_2_Only = 3,
  Tax_1_And_Tax_2 = 4,
}
