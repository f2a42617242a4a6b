using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum ConferenceMeetingType
{
  Unknown = 0,
  Zoom = 1,
}
