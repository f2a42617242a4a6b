using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum DamageJsonType
{
  Unknown = 0,
  General = 1,
  Special = 2,
  Other = 3,
}
