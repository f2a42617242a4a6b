/*
 * Describes a patch to a document as seven optional text fields plus one optional boolean.
 * GetNextContent takes CommandBase's content and passes every field through AddCustom under its
 * lower-case key, so the same helper handles both the strings and the bool.
 */
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.IManageWork;
public record PatchDocumentCommand : CommandBase
{
    public Optional<string> Name { get; init => field = value; } = new();
    public Optional<string> Extension { get; init => field = value; } = new();
    public Optional<string> Class { get; init => field = value; } = new();
    public Optional<string> SubClass { get; init => field = value; } = new();
    public Optional<string> Comment { get; init => field = value; } = new();
    public Optional<string> Author { get; init => field = value; } = new();
    public Optional<string> Operator { get; init => field = value; } = new();
    public Optional<bool> Allow_Disabled_Fields { get; init => field = value; } = new();
    /// <summary>
    /// AddCustom is called in declaration order. SubClass becomes subclass and
    /// Allow_Disabled_Fields becomes allow_disabled_fields, so renaming a property leaves the
    /// output unchanged, while editing a key string changes it.
    /// </summary>
    protected override ExpandoObject GetNextContent()
    {
        return base.GetNextContent().AddCustom(Name, "name")
                                    .AddCustom(Extension, "extension")
                                    .AddCustom(Class, "class")
                                    .AddCustom(SubClass, "subclass")
                                    .AddCustom(Comment, "comment")
                                    .AddCustom(Author, "author")
                                    .AddCustom(Operator, "operator")
                                    .AddCustom(Allow_Disabled_Fields, "allow_disabled_fields");
    }
}
