/*
 * Each GetNextContent call returns a new, empty dynamic object for setting requests.
 */
using CYNOVIA.FenviRex.Utilities;

namespace CYNOVIA.FenviRex;

public class SettingRequest : RequestBase
{
    protected override object GetNextContent() => new System.Dynamic.ExpandoObject();
}
