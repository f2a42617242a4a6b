using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum ActivityDescriptionRateType
{
  Unknown = 0,
  User = 1,
  FlatRate = 2,
  Custom = 3,
}
