/*
 * Indexes custom field presets by the pair of their field definition id and reference code.
 */
namespace UniversalMigrator.Extract.Proclaim.Legacy;

internal class MatterCustomFieldPresetsByFieldValueCache
    : AsyncLookup<(long FieldDefinitionId, string ReferenceCode), MatterCustomFieldPreset>
{
    public required MatterCustomFieldPresetCache Cache
    {
        protected get; init;
    }

    //Methods

    protected override (long FieldDefinitionId, string ReferenceCode) GetId(MatterCustomFieldPreset Input)
    {
        // Two presets match only when both the definition id and the reference code are equal.
        return (Input.MatterCustomFieldDefinitionId, Input.ReferenceCode);
    }

    protected override IAsyncEnumerable<MatterCustomFieldPreset> GetValuesAsync()
    {
        // The preset cache is itself an async sequence of presets, so it is returned as is.
        return Cache;
    }
}
