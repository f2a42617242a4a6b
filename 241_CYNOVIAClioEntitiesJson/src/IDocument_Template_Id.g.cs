using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public interface IDocument_Template_Id
{
  long? Document_Template_Id { get; }
}
