using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public interface IActivity_Id
{
  long? Activity_Id { get; }
}
