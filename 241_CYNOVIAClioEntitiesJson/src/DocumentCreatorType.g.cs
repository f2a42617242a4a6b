using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum DocumentCreatorType
{
  Unknown = 0,
  ManageUser = 1,
  ClientUser = 2,
}
