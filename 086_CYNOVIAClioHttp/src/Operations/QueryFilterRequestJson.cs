/*
 * Carries a free-text query, added under "query" to the base content when that content is
 * non-null. NameFilterRequestJson builds on it.
 */
using System.Dynamic;

namespace CYNOVIA.Clio.Http.Operations;

public record QueryFilterRequestJson : FilterRequestJson
{
    /// <summary>
    /// Generic factory that lets derived records with a parameterless constructor get Query set in
    /// one call. The non-generic overload uses it for this type.
    /// </summary>
    public static T Create<T>(string Query)
        where T : QueryFilterRequestJson, new()
        => new T()
            {
                Query = Query
            }
    ;

    public static QueryFilterRequestJson Create(string Query)
        => QueryFilterRequestJson.Create<QueryFilterRequestJson>(Query);

    public string Query { get; init; } = "";

    protected override ExpandoObject? GetNextContent()
        => base.GetNextContent()?.AddProperty(Query, "query");

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Id.Add(Query);
}
