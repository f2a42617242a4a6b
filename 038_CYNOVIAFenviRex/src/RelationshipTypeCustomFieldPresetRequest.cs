/*
 * Each GetNextContent call returns a new, empty dynamic object, adding no properties.
 */
using CYNOVIA.FenviRex.Utilities;

namespace CYNOVIA.FenviRex;

public class RelationshipTypeCustomFieldPresetRequest : RequestBase
{
    protected override object GetNextContent() => new System.Dynamic.ExpandoObject();
}
