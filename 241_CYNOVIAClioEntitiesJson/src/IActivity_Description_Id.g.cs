using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public interface IActivity_Description_Id
{
  long? Activity_Description_Id { get; }
}
