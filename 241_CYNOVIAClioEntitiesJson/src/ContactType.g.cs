using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum ContactType
{
  Unknown = 0,
  Company = 1,
  Person = 2,
}
