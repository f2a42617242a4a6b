/*
 * Factory helpers that build ExtractorAction instances: field-modifying actions, a relative-path
 * action fed from a field, and one-item sequences for each entity kind, plus Create to freeze any
 * such sequence into an ImmutableArray. Apart from CreateClientMatter, the sequence methods are
 * iterators, so each enumeration constructs fresh action objects, and CreateIgnore yields an empty
 * sequence.
 */
using System.Runtime.InteropServices;

namespace UniversalMigrator.Extract.Folder;

/// <summary>
/// Utility class for creating <see cref="ExtractorAction" />s.
/// </summary>
public static class ExtractorActions
{
    /// <summary>
    /// The chosen field, Path_Name by default, is the only value source, and Append is left false.
    /// </summary>
    public static ExtractorAction AppendPath(StringFieldName Field = StringFieldName.Path_Name)
        => new AppendRelativePathExtractorAction
        {
            Append = false,
            Values = StringValueSources.Create(
                StringValueSources.FromField(Field)
                ),
        };

    public static ExtractorAction SetField(StringFieldName Field, params StringValueSource[] Sources)
        => ModifyField(Field, StringOperations.Set, Sources);

    /// <summary>
    /// Targets exactly one field, so the resulting action changes at most that field.
    /// </summary>
    public static ExtractorAction ModifyField(StringFieldName Field, StringOperation Operation, params StringValueSource[] Sources)
        => new ModifyStringFieldExtractorAction
        {
            Fields = [Field],
            Operation = Operation,
            Values = StringValueSources.Create(Sources),
        };

    /// <summary>
    /// ToArray makes a new array that no caller holds, so wrapping it without a copy leaves the
    /// ImmutableArray unchangeable from outside.
    /// </summary>
    public static ImmutableArray<ExtractorAction> Create(params IEnumerable<ExtractorAction> Values)
        => ImmutableCollectionsMarshal.AsImmutableArray(Values.ToArray());

    public static IEnumerable<ExtractorAction> CreateIgnore()
    {
        yield break;
    }

    public static IEnumerable<ExtractorAction> CreateUser()
    {
        yield return new CreateUserExtractorAction();
    }

    public static IEnumerable<ExtractorAction> CreateContact()
    {
        yield return new CreateContactExtractorAction();
    }

    public static IEnumerable<ExtractorAction> CreateClientMatter()
    {
        var actions = new List<ExtractorAction>();

        // Contact actions come before matter actions in the returned list.
        actions.Add(CreateContact());
        actions.Add(CreateMatter());

        return actions;
    }

    public static IEnumerable<ExtractorAction> CreateDocumentFile()
    {
        yield return new CreateDocumentFileExtractorAction();
    }

    public static IEnumerable<ExtractorAction> CreateDocumentFolder()
    {
        yield return new CreateDocumentFolderExtractorAction();
    }

    public static IEnumerable<ExtractorAction> CreateDocumentCategory()
    {
        yield return new CreateDocumentCategoryExtractorAction();
    }

    public static IEnumerable<ExtractorAction> CreateMatter()
    {
        yield return new CreateMatterExtractorAction();
    }

    public static IEnumerable<ExtractorAction> CreatePracticeArea()
    {
        yield return new CreatePracticeAreaExtractorAction();
    }

}
