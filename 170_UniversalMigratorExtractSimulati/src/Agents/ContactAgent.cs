/*
 * Supplies the frames for this SimulationAgent subclass by passing the Game and time zone straight
 * to SimulationFrames.Contacts, adding no logic.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Extract.Simulation.AI;
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.Agents
{
    internal class ContactAgent : SimulationAgent
    {
        protected override IEnumerable<object> Frames(Game Game, TimeZoneInfo Zone) => SimulationFrames.Contacts(Game, Zone);
    }
}
