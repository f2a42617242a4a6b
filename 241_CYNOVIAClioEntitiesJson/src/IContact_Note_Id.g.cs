using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public interface IContact_Note_Id
{
  long? Contact_Note_Id { get; }
}
