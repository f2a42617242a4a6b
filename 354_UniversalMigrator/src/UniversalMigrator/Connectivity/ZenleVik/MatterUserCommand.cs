using System.Dynamic;
using System.Text.Json;
using a;
using UniversalMigrator.Connectivity;

namespace UniversalMigrator.Connectivity.ZenleVik;

/// <summary>
/// Represents the command data for associating a matter and a user with an assignment.
/// </summary>
public record MatterUserCommand : Command
{
    /// <summary>
    /// Gets the information for the matter.
    /// </summary>
    public IdCommand Matter { get; init; } = new();

    /// <summary>
    /// Gets the information for the user.
    /// </summary>
    public IdCommand User { get; init; } = new();

    /// <summary>
    /// Gets a value indicating whether this user is designated as the lead for this matter.
    /// </summary>
    public Optional<bool> Lead_Lawyer { get; init; } = new();

    /// <summary>
    /// Gets a value indicating whether this user is designated as the originating lawyer.
    /// </summary>
    public Optional<bool> Originating_Lawyer { get; init; } = new();

    /// <inheritdoc />
    protected override ExpandoObject GetNextContent()
    {
        var subContent = new ExpandoObject();
        // User.Id must be set before building the body; the null-forgiving access throws when it
        // has no value, while Matter is not read here.
        _ = subContent.AddProperty(User.Id!.Value, ay.ajc());
        // Lead and originating flags are written only when supplied, so an unset flag stays out of
        // the body rather than being sent as false.
        if(Lead_Lawyer.TryGetValue(out var lead))
            _ = subContent.AddProperty(lead, ay.ajd());

        if(Originating_Lawyer.TryGetValue(out var originating))
            _ = subContent.AddProperty(originating, ay.aje());

        // The user properties are merged into the base content to form one request body.
        return base.GetNextContent()
            .Merge(subContent);
    }
}
