using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public interface ICreated_At
{
  DateTimeOffset Created_At { get; }
}
