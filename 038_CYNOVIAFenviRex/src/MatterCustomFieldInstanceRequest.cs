/*
 * Request for field instances; each content call returns a new, empty ExpandoObject.
 */
namespace CYNOVIA.FenviRex;

public class MatterCustomFieldInstanceRequest : RequestBase
{
    protected override dynamic GetNextContent() => new System.Dynamic.ExpandoObject();
}
