using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum ActivityJsonType
{
  Unknown = 0,
  TimeEntry = 1,
  ExpenseEntry = 2,
  HardCostEntry = 3,
  SoftCostEntry = 4,
  FixedFee = 5,
}
