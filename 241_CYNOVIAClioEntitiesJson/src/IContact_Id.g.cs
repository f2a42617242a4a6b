using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public interface IContact_Id
{
  long? Contact_Id { get; }
}
