using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public interface IFolder_Id
{
  long? Folder_Id { get; }
}
