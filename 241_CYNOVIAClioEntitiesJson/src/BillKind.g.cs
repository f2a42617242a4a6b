using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum BillKind
{
  Unknown = 0,
  Revenue_Kind = 1,
  Summary_Kind = 2,
  Trust_Kind = 3,
  Aggregate_All = 4,
  Aggregate_Split = 5,
  Aggregate_Services = 6,
  Aggregate_Expenses = 7,
}
