using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum ActivityDescriptionHierarchyType
{
  Unknown = 0,
  Default = 1,
  Activity = 2,
  Matter = 3,
  Client = 4,
}
