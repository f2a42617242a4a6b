/*
 * Each GetNextContent call returns a new, empty dynamic object for relationship-type requests.
 */
using CYNOVIA.FenviRex.Utilities;

namespace CYNOVIA.FenviRex;

public class RelationshipTypeData : RequestBase
{
    protected override object GetNextContent() => new System.Dynamic.ExpandoObject();
}
