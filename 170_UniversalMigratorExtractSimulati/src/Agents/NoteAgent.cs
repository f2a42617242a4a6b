/*
 * Supplies this SimulationAgent subclass's frames by passing the Game and time zone straight to
 * SimulationFrames.Notes, adding no logic.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Extract.Simulation.AI;
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.Agents
{
    internal class NoteAgent : SimulationAgent
    {
        protected override IEnumerable<object> Frames(Game Game, TimeZoneInfo Zone) => SimulationFrames.Notes(Game, Zone);
    }
}
