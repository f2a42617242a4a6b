using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum CalendarSource
{
  Unknown = 0,
  Web = 1,
  Mobile = 2,
}
