using System.Text.Json;

namespace UniversalMigrator.Connectivity.Valravik
{
    /// <summary>
    /// Appointment status characteristics
    /// </summary>
    public record AppointmentStatusJson : MiniDirectoryEntryJson
    {

    }

}
