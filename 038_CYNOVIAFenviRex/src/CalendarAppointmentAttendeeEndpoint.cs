/*
 * Declares the Endpoint for calendar appointment attendees, tying the attendee request, long keys
 * and the attendee JSON record to the rest/calendarappointmentattendees fragment.
 */
using UniversalMigrator;
using UniversalMigrator.Extensions;

namespace CYNOVIA.FenviRex
{
    public class CalendarAppointmentAttendeeEndpoint : Endpoint<CalendarAppointmentAttendeeRequest, long, CalendarAppointmentAttendeeJson>
    {
        public override string Fragment => "rest/calendarappointmentattendees";
        public CalendarAppointmentAttendeeEndpoint()
            : base()
        {
        }
    }


}
