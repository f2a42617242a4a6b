namespace UniversalMigrator.Inject.SimpleLaw;

/// <summary>
/// A record points to a packet of a type that the agent has no target for.
/// </summary>
internal class UnableToResolveException(PolymorphicId Reference)
	: InvalidOperationException($"Unable to resolve {Reference.Type} '{Reference.Id}'.")
{
	public PolymorphicId Reference { get; } = Reference;
}
