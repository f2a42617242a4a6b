/*
 * Picks the JSON key for a field's value: a lookup uses its logical name plus the
 * associated-navigation-property annotation, and any other attribute uses the plain logical name.
 */
namespace UniversalMigrator.Connectivity.DynamicsBase
{
    public static class AttributeMetadataJsonExtensions
    {
        public static string GetFieldJsonName ( this AttributeMetadataJson This )
        {
            string result = null;
            // The lookup case is tested first, and a null argument matches no case and returns
            // null.
            switch (This)
            {
                case LookupAttributeMetadataJson attribute:
                    result = $"{attribute.LogicalName}@Microsoft.Dynamics.CRM.associatednavigationproperty";
                    break;
                case AttributeMetadataJson attribute:
                    result = attribute.LogicalName;
                    break;
            }
            return result;
        }
    }
}
