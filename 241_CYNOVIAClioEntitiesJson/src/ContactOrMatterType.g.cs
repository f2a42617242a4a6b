using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum ContactOrMatterType
{
  Unknown = 0,
  Contact = 1,
  Matter = 2,
}
