using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum CalendarType
{
  Unknown = 0,
  AccountCalendar = 1,
  AdhocCalendar = 2,
  UserCalendar = 3,
}
