using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public interface IAccessible_To_User
{
  bool Accessible_To_User { get; }
}
