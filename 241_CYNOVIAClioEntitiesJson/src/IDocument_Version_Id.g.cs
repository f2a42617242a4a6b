using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public interface IDocument_Version_Id
{
  long? Document_Version_Id { get; }
}
