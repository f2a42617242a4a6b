/*
 * Gives a cached cabinet attribute definition a strict accessor: GetOrThrow and ThrowIfMissing
 * read the cached Value and throw when it is null.
 */
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments.Agents;
public abstract class NamedAttributeApiCache : ApiValueCache<CabinetAttributeDefinitionJson>
{
	public void ThrowIfMissing()
	{
		GetOrThrow();
	}
	public required CabinetAttributesApiCache CabinetAttributes { protected get; init;}
	/// <summary>
	/// Overridable so a subclass can choose the exception that GetOrThrow throws.
	/// </summary>
	protected virtual Exception GetMissingAttributeException()
	{
		return new InvalidOperationException("Cabinet Attribute is missing from the actual Cabinet.");
	}
	public CabinetAttributeDefinitionJson GetOrThrow()
	{
		if(Value is { } CabinetAttribute) return CabinetAttribute;
		throw GetMissingAttributeException();
	}
}
