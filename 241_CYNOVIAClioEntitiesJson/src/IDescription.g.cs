using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public interface IDescription
{
  string? Description { get; }
}
