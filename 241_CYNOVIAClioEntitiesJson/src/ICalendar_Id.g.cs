using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public interface ICalendar_Id
{
  long? Calendar_Id { get; }
}
