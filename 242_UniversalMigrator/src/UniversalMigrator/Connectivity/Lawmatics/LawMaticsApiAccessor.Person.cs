/*
 * Models a person for the Lawmatics connector. A command record adds name fields to the request
 * body that its contact base builds. JSON records read a person's attributes and linked resources
 * from API responses. GetNextContent extends the base content, so contact fields are gathered
 * first and the person's name fields are appended in a fixed order.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Lawmatics;
public record PersonCommand : ContactCommand
{
    /// <summary>
    /// Each name field starts as a new Optional instance instead of null, so it can be passed to
    /// AddCustom without a null check.
    /// </summary>
    public Optional<string> First_Name { get; init; } = new();
    public Optional<string> Middle_Name { get; init; } = new();
    public Optional<string> Last_Name { get; init; } = new();
    public Optional<string> Name_Prefix { get; init; } = new();
    public Optional<string> Name_Suffix { get; init; } = new();
    /// <summary>
    /// The base call runs first so contact content exists before name fields are added; nameof ties
    /// each key to the property name, for example "First_Name".
    /// </summary>
    protected override ExpandoObject GetNextContent() => base.GetNextContent()
        .AddCustom(First_Name, nameof(First_Name))
        .AddCustom(Middle_Name, nameof(Middle_Name))
        .AddCustom(Last_Name, nameof(Last_Name))
        .AddCustom(Name_Prefix, nameof(Name_Prefix))
        .AddCustom(Name_Suffix, nameof(Name_Suffix));
}
public record PersonJson : JsonBase<PersonJsonAttributes, PersonJsonLinks>
{
}
public record PersonJsonLinks : JsonLinks
{
    /// <summary>
    /// Prospects and Tags hold lists of id references; each remaining link holds a single
    /// reference.
    /// </summary>
    public DataJsonList<IdReferenceJson> Prospects { get; init; }
    public DataJsonList<IdReferenceJson> Tags { get; init; }
    public DataJson<IdReferenceJson> Client { get; init; }
    public DataJson<IdReferenceJson> Company { get; init; }
    public DataJson<IdReferenceJson> Custom_Contact_Type { get; init; }
    public DataJson<IdReferenceJson> Created_By { get; init; }
}
public record PersonJsonAttributes : JsonAttributes
{
    public string First_Name { get; init; }
    public string Middle_Name { get; init; }
    public string Last_Name { get; init; }
    public string Name_Prefix { get; init; }
    public string Name_Suffix { get; init; }
    public string Informal_Name { get; init; }
    public string Employer { get; init; }
    public string Title { get; init; }
    public string Gender { get; init; }
    public string Marital_Status { get; init; }
    public string Bio { get; init; }
    public string Hobbies { get; init; }
    public string Occupation { get; init; }
    public string Social_Security { get; init; }
    public DateTime? Birthdate { get; init; }
    public string Citizenship { get; init; }
    public string Drivers_License { get; init; }
    public string Email { get; init; }
    public string Phone { get; init; }
    public ImmutableDictionary<string, CustomFieldValueJson> Custom_Field_Values { get; init; }
    /// <summary>
    /// Extends the base display with first and last name as data and email and phone as a postfix.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data
            .Add(new[] { First_Name, Last_Name })
        .Postfix
            .Add(new[] { Email, Phone });
}
