/*
 * Exposes the first entry of the shared category attribute list as the Category 1 attribute. When
 * that entry is missing, it reports an error that lists the configured name and the default names.
 */
namespace UniversalMigrator.Common.NetDocuments.Agents;

public class Category1AttributeApiCache
    : AttributeApiCacheBase
{
    public required CategoryAttributesApiCache Cache
    {
        protected get;
        init;
    }

    public required Configure_CustomCategory1AttributeName Options1
    {
        protected get;
        init;
    }

    protected override async Task<CabinetAttributeDefinitionJson?> GetValueAsync()
    {
        // Index 0 holds Attribute1 as yielded by CategoryAttributesApiCache, so an empty list,
        // where no Category 1 was found, leaves nothing here.
        return Cache.Values.TryGetValue(0);
    }

    protected override Exception GetMissingAttributeException()
    {
        // The configured name comes first, then the defaults; blank entries are dropped before
        // joining, so an unset option leaves no empty slot in the message.
        List<string> AttributeNames =
        [
            Options1.TryGetValue()!,
            ..DefaultAttributeNames.DocumentType1
        ];

        string AttributeNamesText = AttributeNames
            .WhereIsNotBlank()
            .JoinComma();

        return new InvalidOperationException(
        new[]
        {
            "Missing required Category 1 attribute in NetDocuments.",
            "Configure or add the Category 1 attribute using one of the attribute names: ",
            $"{AttributeNamesText}."
        }
        .JoinLine());
    }
}
