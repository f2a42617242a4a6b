/*
 * Wraps an asynchronously resolved cabinet attribute definition and turns a null result into the
 * exception each subclass builds.
 */
namespace UniversalMigrator.Common.NetDocuments.Agents;

public abstract class AttributeApiCacheBase
    : AsyncValue<CabinetAttributeDefinitionJson>
{
    protected abstract Exception GetMissingAttributeException();

    public CabinetAttributeDefinitionJson GetOrThrow()
    {
        var Value = base.Value
            ?? throw GetMissingAttributeException();

        return Value;
    }

    /// <summary>
    /// Runs the same null check as GetOrThrow for callers that need only the check and not the
    /// value.
    /// </summary>
    public void ThrowIfMissing()
    {
        if (Value == null)
            throw GetMissingAttributeException();
    }
}
