/*
 * Attendee request whose GetNextContent returns an empty ExpandoObject, so, unlike NoteRequest, it
 * contributes no properties of its own.
 */
using System.Dynamic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Web;
using UniversalMigrator.Extensions;
using UniversalMigrator.Connectivity.Extensions;

namespace CYNOVIA.FenviRex
{
    public class CalendarAppointmentAttendeeRequest : RequestBase
    {
        protected override object GetNextContent()
        {
            return new ExpandoObject()
                ;
        }
    }


}
