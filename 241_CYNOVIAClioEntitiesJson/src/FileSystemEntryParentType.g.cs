using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum FileSystemEntryParentType
{
  Unknown = 0,
  Contact = 1,
  Matter = 2,
  Folder = 3,
  Document = 4,
}
