using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public interface IDocument_Id
{
  long? Document_Id { get; }
}
