/*
 * Record with no members of its own; it only fixes the Include_Value type argument to int.
 */
using UniversalMigrator.Common;
using UniversalMigrator.Engine;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Models;
using UniversalMigrator.Extract.Simulation;

namespace UniversalMigrator.Extract.Simulation
{
    public record Include_Seed : UniversalMigrator.Agents.Include_Value<int>
    {
    }
}
