namespace UniversalMigrator.Connectivity.DynamicsBase;

/// <summary>
/// Paths of the service's metadata and identity calls. The attribute paths frame an entity's
/// logical name: <c>AttributeMetadata + name + AttributeMetadataPicklist</c>.
/// </summary>
public static class ShardUris
{
	public const string AttributeMetadata = "/api/data/v9.2/EntityDefinitions(LogicalName='";

	public const string AttributeMetadataAttributes = "')/Attributes";

	public const string AttributeMetadataPicklist = "')/Attributes/Microsoft.Dynamics.CRM.PicklistAttributeMetadata?$expand=OptionSet,GlobalOptionSet";

	public const string AttributeMetadataMultiSelect = "')/Attributes/Microsoft.Dynamics.CRM.MultiSelectPicklistAttributeMetadata?$expand=OptionSet,GlobalOptionSet";

	public const string AttributeMetadataStatus = "')/Attributes/Microsoft.Dynamics.CRM.StatusAttributeMetadata?$expand=OptionSet";

	/// <summary>
	/// Under the data path (see <see cref="TableEndpointBase.DataUri"/>): who the signed-in user is.
	/// </summary>
	public const string SystemUserWhoAmI = "WhoAmI";
}
