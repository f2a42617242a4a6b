/*
 * A staff member's note on a matter; WrittenOn uses the linked Work event's TillDate when one
 * exists, otherwise At.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public class Note
{
   public required Matter Matter { get; init; }
   public required Staff Author { get; init; }
   public required string Text { get; init; }
   public CalendarEvent? Work { get; init; }
   public required DateTime At { get; init; }
   public DateTime WrittenOn => Work?.TillDate ?? At;
}
