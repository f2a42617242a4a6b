/*
 * Each GetNextContent call returns a new, empty dynamic object for role requests.
 */
using CYNOVIA.FenviRex.Utilities;

namespace CYNOVIA.FenviRex;

public class RoleRequest : RequestBase
{
    protected override object GetNextContent() => new System.Dynamic.ExpandoObject();
}
