using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public interface IDefault
{
  bool Default { get; }
}
