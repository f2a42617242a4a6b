using System.Dynamic;

namespace CYNOVIA.Clio.Http.Operations;

/// <summary>
/// Specifies whether a document's location should be returned relative to the authenticated user's folders. 'true' returns all documents in the user's folder and in subfolders that are shared with the user. 'false' returns documents in all user's folders.
/// </summary>
/// <see href="https://docs.developers.clio.com/clio-manage/api-reference/#tag/Documents/paths/~1api~1v4~1documents/get"/>
public record ForUserFilterRequestJson : FilterRequestJson
{
    /// <summary>
    /// The value is turned into text here, unlike the other bool filters, which pass the bool as
    /// is.
    /// </summary>
    public bool ForUser { get; init; }

    public static ForUserFilterRequestJson Create(bool ForUser) => new() { ForUser = ForUser };

    /// <summary>
    /// Builds the for_user field on top of whatever content the base record produces.
    /// </summary>
    protected override ExpandoObject GetNextContent()
    {
        ExpandoObject? Content = base.GetNextContent();

        // BoolString gives lowercase "true"/"false" text, never the capitalised form of
        // bool.ToString().
        return Content?.AddProperty(FilterRequests.BoolString(ForUser), "for_user");
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).
        Data.AddExpression(ForUser);
}
