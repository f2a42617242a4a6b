using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum BillingMethodType
{
  Unknown = 0,
  Flat = 1,
  Contingency = 2,
  Hourly = 3,
}
