using System.Dynamic;

namespace CYNOVIA.Clio.Http.Operations;

/// <summary>During the async requests to add activities, only record the activities to blank emails. (true/false)</summary>
public record IgnoreRedirectFilterRequestJson : FilterRequestJson
{
    /// <summary>
    /// Defaults to false when the record is created directly instead of through the factory.
    /// </summary>
    public bool Ignore_Redirect { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).
        Data.AddExpression(Ignore_Redirect);

    /// <summary>
    /// Written to the query as ignore_redirect.
    /// </summary>
    protected override ExpandoObject GetNextContent() => base.GetNextContent()?.
        AddProperty(Ignore_Redirect, "ignore_redirect");
}
