// Stand-in for the hidden text table that the employment and tax steps read their wording from by
// number (R(270592)): the original table is not in this repository, so every entry is empty.
namespace UniversalMigrator.Extract.Simulation.Data;

/// <summary>
/// Texts looked up by their number. The project imports this class statically, so the steps call
/// <see cref="R"/> by its short name.
/// </summary>
public static class TextResources
{
	public static string R(int Id) => string.Empty;
}
