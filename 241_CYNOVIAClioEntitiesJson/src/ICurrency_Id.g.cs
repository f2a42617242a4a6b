using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public interface ICurrency_Id
{
  long? Currency_Id { get; }
}
