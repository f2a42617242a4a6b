using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum CalendarAttendeeType
{
  Unknown = 0,
  Contact = 1,
  Calendar = 2,
}
