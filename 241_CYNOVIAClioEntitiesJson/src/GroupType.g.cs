using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum GroupType
{
  Unknown = 0,
  AccountGroup = 1,
  AdhocGroup = 2,
  TeamGroup = 3,
  UserGroup = 4,
}
