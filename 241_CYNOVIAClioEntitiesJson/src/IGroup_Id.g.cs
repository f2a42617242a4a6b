using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public interface IGroup_Id
{
  long? Group_Id { get; }
}
