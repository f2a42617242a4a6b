using System.Extensions;

namespace CYNOVIA.Clio.Entities.Json;
/// <summary>Represents the categorization of a task</summary>
public record TaskTypeJson : JsonBase<long, TaskTypeJson> {
    /// <summary>The name of this task type</summary>
    public string Name {
        // Init-only, so a task type's name is fixed once the record is built and changes come
        // through a with-expression copy.
        get;
        init;
    }

    /// <summary>When this task type was soft-deleted</summary>
    public DateTimeOffset? Deleted_At {
        get;
        init;
    }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
           .Data.Add(Name);
}
