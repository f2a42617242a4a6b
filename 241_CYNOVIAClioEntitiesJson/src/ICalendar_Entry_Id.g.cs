using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public interface ICalendar_Entry_Id
{
  string Calendar_Entry_Id { get; }
}
