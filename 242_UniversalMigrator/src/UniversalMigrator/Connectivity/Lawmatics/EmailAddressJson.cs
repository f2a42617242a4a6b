namespace UniversalMigrator.Connectivity.Lawmatics
{
    using System.Diagnostics;
    using System.Text.Json;
    using System.Text.Json.Nodes;
    using System.Text.Json.Serialization;
    using Backbone;

    /// <summary>Represents an Email Address's data in JSON</summary>
    [DebuggerStepThrough]
    public record EmailAddressJson : JsonBase<EmailAddressJsonAttributes, EmailAddressJsonLinks>
    { }
}
