/*
 * Author reference that pairs an id with a required name and adds that name to the inherited
 * debugger display.
 */
namespace CYNOVIA.Clio.Entities.Json;

public record AuthorJson :
    IdReferenceJson<long, AuthorJson>
{
    public required String Name { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.Name);
}
