/*
 * Pairs an event with its owner; the debugger display appends only the event to the base display.
 */
namespace UniversalMigrator.Connectivity.Tallerel
{
    public record EventAndOwnerJson(EventOwnerJson Owner, EventJson Event) : JsonBase
    {
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder).Add(Event);
        }
    }
}
