namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
///     A block of time somebody worked, from which an invoice line is later built.
/// </summary>
public class TimeEntry {
    public required Matter Matter { get; init; }

    public required Staff Staff { get; init; }
    public required CalendarAppointment Appointment { get; init; }
    public required TextVariant2 Wording { get; init; }

    public required string Description { get; init; }

    /// <summary>
    ///     Set when the entry is billed; empty while it is still unbilled work.
    /// </summary>
    public Invoice? Invoice { get; set; }

    /// <summary>
    /// Fractional hours of the appointment, so a 90 minute appointment gives 1.5.
    /// </summary>
    public double Hours => (Appointment.TillDate - Appointment.FromDate).TotalHours;

    /// <summary>
    /// Worked in ticks and decimal rather than from Hours, so the money keeps no double rounding
    /// error: 90 minutes at 200 an hour gives exactly 300.
    /// </summary>
    public decimal Amount =>
        (decimal)(Appointment.TillDate - Appointment.FromDate).Ticks * Staff.HourlyRate /
        TimeSpan.TicksPerHour;
}
