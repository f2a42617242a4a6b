/*
 * Migration engine for this extractor, built on MigrationEngineOptions and Localizer. Its custom
 * phases are a single phase that invokes DocumentFileAgent.
 */
using Framework;
using CYNOVIA.Clio.Caching;
using System.Collections.Generic;
using System.Collections.Immutable;
using UniversalMigrator.Engine;

#nullable enable

namespace UniversalMigrator.Extract.IxroNo.Clio
{
    internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
    {
        protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases
        (
            CreatePhase(InvokeAgent<Agents.DocumentFileAgent>())
        );
    }
}
