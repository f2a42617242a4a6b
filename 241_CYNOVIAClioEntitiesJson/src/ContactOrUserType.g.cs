using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum ContactOrUserType
{
  Unknown = 0,
  User = 1,
  Person = 2,
  Company = 3,
  Contact = 4,
}
