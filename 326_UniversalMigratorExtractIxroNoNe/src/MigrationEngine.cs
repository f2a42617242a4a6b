/*
 * Migration engine for this extractor: it supplies an ordered list of phases, each invoking one
 * agent, and an anonymizer that also clears the download-concurrency setting. The options type and
 * localizer are fixed through the base class's generic parameters, and the options record starts a
 * run by creating this engine.
 */
using System.Collections.Generic;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.IxroNo;
using UniversalMigrator.Extract.IxroNo.NetDocuments.Agents;
using UniversalMigrator.Common.NetDocuments.Agents;

namespace UniversalMigrator.Extract.IxroNo.NetDocuments
{

    internal class MigrationEngine : UniversalMigrator.Engine.MigrationEngineBase<UniversalMigrator.Extract.IxroNo.NetDocuments.MigrationEngineOptions, UniversalMigrator.Extract.IxroNo.NetDocuments.Localizer>
    {

        /// <summary>
        /// Four phases, one agent each: authentication, cabinet resolution and client info run in
        /// locked phases, while only the document-file agent runs in a plain phase created by
        /// CreatePhase. Options_Anonymize below starts from the base result and uses a record with
        /// expression, so Source is left unchanged while the copy's concurrency delegate is set to
        /// null.
        /// </summary>
        protected override System.Collections.Generic.IEnumerable<UniversalMigrator.Engine.IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(new UniversalMigrator.Engine.IMigrationEnginePhase[]
        {
            CreateLockedPhase(new UniversalMigrator.Engine.IMigrationEngineAction[]
            {
                InvokeAgent<ApiClientAuthenticationAgent>()
            }),
            CreateLockedPhase(new UniversalMigrator.Engine.IMigrationEngineAction[]
            {
                InvokeAgent<CabinetResolverAgent>()
            }),
            CreateLockedPhase(new UniversalMigrator.Engine.IMigrationEngineAction[]
            {
                InvokeAgent<ApiClientInfoAgent>()
            }),
            CreatePhase(new UniversalMigrator.Engine.IMigrationEngineAction[]
            {
                InvokeAgent<DocumentFileAgent>()
            })
        });

        /// <inheritdoc />
        protected override MigrationEngineOptions Options_Anonymize(MigrationEngineOptions Source) => base.Options_Anonymize(Source) with
        {
            Download_Concurrency = default
        };
    }
}
