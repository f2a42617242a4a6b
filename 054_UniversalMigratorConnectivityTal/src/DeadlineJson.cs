/*
 * Holds a deadline belonging to a project, keyed by a long identifier through JsonBase<long>, and
 * extends the base debugger display with its name.
 */
namespace UniversalMigrator.Connectivity.Tallerel
{
    public record DeadlineJson : JsonBase<long>
    {
        public required long ProjectId { get; init; }

        public string Name { get; init; }

        public string Notes { get; init; }

        public DateTime? DueDate { get; init; }

        public DateTime? DoneDate { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Name)
                .If(DoneDate.HasValue, Then => Then.Postfix.AddNameValue("DoneDate", DoneDate), Else => Else.Postfix.AddNameValue("DueDate", DueDate))
                ;
        }
    }
}
