// The text of these tables is not in this repository: the ids, name parts and labels of the Abacus
// Accounting agents. Each member gives its own name.
namespace UniversalMigrator.Extract.AbacusAccounting.Agents;

internal abstract partial class Agent<TData, TOptions>
{
	protected const string DeliberatelyInvalidId = nameof(DeliberatelyInvalidId);
}

internal static class Constants
{
	public const string Comment = nameof(Comment);
}

internal static class DisplayNames
{
	public const string InformationSingular = nameof(InformationSingular);
}

internal static class TransformResources
{
	public const string Prefix = nameof(Prefix);
}
