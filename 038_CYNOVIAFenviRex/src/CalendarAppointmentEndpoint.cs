/*
 * Declares the Endpoint for calendar appointments, pairing their request and JSON types with long
 * keys and the rest/calendarappointments fragment.
 */
using UniversalMigrator;
using UniversalMigrator.Extensions;

namespace CYNOVIA.FenviRex
{
    public class CalendarAppointmentEndpoint : Endpoint<CalendarAppointmentRequest, long, CalendarAppointmentJson>
    {
        public override string Fragment => "rest/calendarappointments";
        public CalendarAppointmentEndpoint()
            : base()
        {
        }
    }


}
