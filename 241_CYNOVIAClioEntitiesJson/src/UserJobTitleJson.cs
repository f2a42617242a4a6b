using System.Extensions;

namespace CYNOVIA.Clio.Entities.Json;
/// <summary>Describes the job title of a firm user</summary>
public record UserJobTitleJson : IdReferenceJson<long> {
    /// <summary>The identification string used for ETags to ensure protection against
    /// concurrent modification</summary>
    public string ETag {
        // Present here because this record derives from IdReferenceJson rather than JsonBase, so
        // it declares its own ETag.
        get;
        init;
    }

    /// <summary>The name of the job title</summary>
    public string Name {
        get;
        init;
    }

    /// <summary>The initials of the job title</summary>
    public string Initials {
        get;
        init;
    }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
        // The name goes in the data part and the initials in the postfix, e.g. a title "Partner"
        // with initials "P".
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(Initials);
    }
}
