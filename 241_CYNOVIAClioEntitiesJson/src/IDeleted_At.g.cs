using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public interface IDeleted_At
{
  DateTimeOffset? Deleted_At { get; }
}
