using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum FileSystemJsonType
{
  Unknown = 0,
  Document = 1,
  Folder = 2,
}
