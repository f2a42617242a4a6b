namespace UniversalMigrator.Connectivity.CasePacer;

/// <summary>
///   The CasePacer <c>AppointmentParty.status_type</c> enumeration —
///   response state of the party on an appointment.
/// </summary>
public enum AppointmentPartyStatusType
{
   /// <summary>
   /// Zero is the default for an unset or unrecognised status, so it must stay zero.
   /// </summary>
   Unknown = 0,

   Accepted = 1,

   Tentative = 2,

   Declined = 3
}
