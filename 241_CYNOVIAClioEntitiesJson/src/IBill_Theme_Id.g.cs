using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public interface IBill_Theme_Id
{
  long? Bill_Theme_Id { get; }
}
