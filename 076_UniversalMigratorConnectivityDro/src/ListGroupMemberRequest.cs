using System.Dynamic;
using System.Text.Json;
using System.Text.Json.Serialization;


namespace UniversalMigrator.Connectivity.DropBox;


/// <summary>
/// Request for the members of one group. Group_Id is required, so it cannot be omitted at
/// construction.
/// </summary>
public class ListGroupMemberRequest : RequestBase
{
    /// <summary>
    /// The ID of the group in question.
    /// </summary>
    public required string Group_Id { get; init; }


    /// <summary>
    /// The maximum number of results to return per request.
    /// The default value is 1,000.
    /// </summary>
    public int Limit { get; init; } = 1000;


    /// <inheritdoc/>
    protected override object GetNextContent() => new ExpandoObject()
        .AddProperty(Limit, nameof(Limit))
        .AddProperty(Group_Id, nameof(Group_Id))
        .AddProperty(new[] { "Sort_By.Tag", "None" }, "Sort_By");
}
