using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public interface ICreator_Id
{
  long? Creator_Id { get; }
}
