using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum DeletedType
{
  Unknown = 0,
  Single = 1,
  Future = 2,
}
