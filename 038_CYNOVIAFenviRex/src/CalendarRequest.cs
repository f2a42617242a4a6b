/*
 * Every GetNextContent call returns a new, empty ExpandoObject.
 */
using System.Dynamic;

namespace CYNOVIA.FenviRex;

public class CalendarRequest : RequestBase
{
    protected override object GetNextContent()
        => new ExpandoObject();
}
