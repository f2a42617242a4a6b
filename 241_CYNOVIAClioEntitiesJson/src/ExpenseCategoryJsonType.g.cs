using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum ExpenseCategoryJsonType
{
  Unknown = 0,
  Hard_Cost = 1,
  Soft_Cost = 2,
  Unassociated = 3,
}
