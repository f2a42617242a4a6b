using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum ActivityDescriptionType
{
  Unknown = 0,
  UtbmsActivityDescription = 1,
}
