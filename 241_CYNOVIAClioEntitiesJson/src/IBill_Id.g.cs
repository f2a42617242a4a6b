using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public interface IBill_Id
{
  long? Bill_Id { get; }
}
