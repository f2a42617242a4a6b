/*
 * Records one client's intake of a matter and reports whether that client had an earlier intake.
 */
using System;
using System.Linq;
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

public class Intake
{
    public required Client Client { get; init; }
    public required MatterType MatterType { get; init; }
    public required DateTime ReceivedOn { get; init; }
    public Client? ReferredBy { get; init; }
    public Matter? Matter { get; set; }
    /// <summary>
    /// Counts only strictly earlier intakes, so one received at the same instant does not count.
    /// </summary>
    public bool IsReturning => Client.Matters.Any(x => x.Intake.ReceivedOn < ReceivedOn);
}
