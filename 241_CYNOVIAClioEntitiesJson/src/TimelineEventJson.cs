using System.Extensions;
using System.Text.Json;

namespace CYNOVIA.Clio.Entities.Json;
/// <summary>A single event in the timeline of a matter</summary>
public record TimelineEventJson : JsonBase<long, TimelineEventJson> {
    /// <summary>The type of event</summary>
    public string Event_Type {
        get;
        init;
    }

    /// <summary>The matter this event is related to</summary>
    public IdReferenceJson<long, MatterJson> Matter {
        // Only a reference by long id, so the matter's details are not carried inside the event.
        get;
        init;
    }

    /// <summary>The agent for this event</summary>
    public TimelineEventJsonSubject Actor {
        // Actor, subject and secondary subject share one record type whose id is a nullable long,
        // so a participant can appear without an id.
        get;
        init;
    }

    /// <summary>The subject of this event</summary>
    public TimelineEventJsonSubject Subject {
        get;
        init;
    }

    /// <summary>Another, optional subject (Ex: the one issued a bonus unto)</summary>
    public TimelineEventJsonSubject Secondary_Subject {
        get;
        init;
    }

    /// <summary>If this is a fees issued event, any associated credits</summary>
    public Object Bonus {
        // Typed as Object, so its shape is left to the serializer and callers must inspect it at
        // runtime.
        get;
        init;
    }

    /// <summary>The previous user name, if the event was a user name change event</summary>
    public string Old_Subject_Name {
        get;
        init;
    }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);
}

/// <summary>Both the instigator and target of an event</summary>
public record TimelineEventJsonSubject : JsonRecord<long?> {
    /// <summary>Name of the instigator/target</summary>
    public string Name {
        // Rendered as the data part of the subject's debugger text, after the type.
        get;
        init;
    }

    /// <summary>The type of instigator/target</summary>
    public string Type {
        get;
        init;
    }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
           .Type.Add(Type)
           .Data.Add(Name);
}
