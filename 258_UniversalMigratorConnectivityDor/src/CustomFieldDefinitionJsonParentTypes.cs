/*
 * Supplies parent type names as fixed strings equal to their property names, for example "Matter".
 */
namespace UniversalMigrator.Connectivity.Dordelio;

public static partial class CustomFieldDefinitionJsonParentTypes
{
	#region Public properties
	
	public static string Contact { get; } = nameof(Contact);
	
	public static string Matter { get; } = nameof(Matter);
	
	#endregion
}
