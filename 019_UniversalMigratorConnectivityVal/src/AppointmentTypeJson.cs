using System.Text.Json;

namespace UniversalMigrator.Connectivity.Valravik
{
    /// <summary>
    /// Appointment type description
    /// </summary>
    public record AppointmentTypeJson : MiniDirectoryEntryJson
    {

    }

}
