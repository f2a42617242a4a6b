/*
 * Exposes the second entry of the shared category attribute list as the Category 2 attribute. When
 * that entry is missing, it reports an error that lists the configured name and the default names.
 */
namespace UniversalMigrator.Common.NetDocuments.Agents;

public class Category2AttributeApiCache
    : AttributeApiCacheBase
{
    public required CategoryAttributesApiCache Cache
    {
        protected get;
        init;
    }

    public required Configure_CustomCategory2AttributeName Options2
    {
        protected get;
        init;
    }

    protected override async Task<CabinetAttributeDefinitionJson?> GetValueAsync()
    {
        // Index 1 is filled only when both Category 1 and Category 2 were found, since Attribute2
        // is yielded only after Attribute1.
        return Cache.Values.TryGetValue(1);
    }

    protected override Exception GetMissingAttributeException()
    {
        // The configured name is listed ahead of the defaults, and blank entries are filtered out
        // so an unset option adds nothing to the message.
        List<string> AttributeNames =
        [
            Options2.TryGetValue()!,
            ..DefaultAttributeNames.DocumentType2
        ];

        string AttributeNamesText = AttributeNames
            .WhereIsNotBlank()
            .JoinComma();

        return new InvalidOperationException(
        new[]
        {
            "Missing required Category 2 attribute in NetDocuments.",
            "Configure or add the Category 2 attribute using one of the attribute names: ",
            $"{AttributeNamesText}.",
        }
        .JoinLine());
    }
}
