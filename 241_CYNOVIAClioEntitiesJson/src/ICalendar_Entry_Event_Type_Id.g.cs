using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public interface ICalendar_Entry_Event_Type_Id
{
  long? Calendar_Entry_Event_Type_Id { get; }
}
