/*
 * Request for dropdown presets; each content call returns a new, empty ExpandoObject.
 */
using System.Dynamic;

namespace CYNOVIA.FenviRex;

public class MatterCustomFieldPresetRequest : RequestBase
{
    protected override dynamic GetNextContent() => new System.Dynamic.ExpandoObject();
}
