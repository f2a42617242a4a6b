using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public interface IDestination_Bank_Account_Id
{
  long? Destination_Bank_Account_Id { get; }
}
