using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum DiscountType
{
  Unknown = 0,
  Percentage = 1,
  Money = 2,
}
