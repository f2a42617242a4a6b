using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum CalendarPermission
{
  Unknown = 0,
  Owner = 1,
  Editor = 2,
  Viewer = 3,
  Limited_Viewer = 4,
  None = 5,
}
