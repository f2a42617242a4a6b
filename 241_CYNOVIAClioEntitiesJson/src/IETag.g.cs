using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public interface IETag
{
  string ETag { get; }
}
