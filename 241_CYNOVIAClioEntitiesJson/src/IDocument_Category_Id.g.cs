using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public interface IDocument_Category_Id
{
  long? Document_Category_Id { get; }
}
