/*
 * Request for custom field definitions; each content call returns a new, empty ExpandoObject.
 */
namespace CYNOVIA.FenviRex;

public class MatterCustomFieldDefinitionRequest : RequestBase
{
    protected override dynamic GetNextContent() => new System.Dynamic.ExpandoObject();
}
