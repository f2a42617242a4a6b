/*
 * Sets the order in which the extraction runs its agents: first the authentication agents, then
 * the API client info agent, then the document file agent.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text.Json;
using UniversalMigrator;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.AmazonS3
{
    /// <summary>
    /// <see cref="IMigrationEngine"/> for <see cref="UniversalMigrator.Extract.AmazonS3.MigrationEngineOptions"/>.
    /// </summary>
    internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
    {
        /// <summary>
        /// Gets the sequence of migration engine phases.
        /// </summary>
        /// <returns>The sequence of migration engine phases.</returns>
        protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
        {
            // The phases are listed in order, so the authentication agents come before
            // ApiClientInfoAgent. Agents built on Agent read ApiClientInfoResults.DefaultClient
            // and yield nothing when it is null. The first two groups go through CreateLockedPhase
            // and the last through CreatePhase.
            return CreatePhases(
                CreateLockedPhase(
                    InvokeAgent<UniversalMigrator.Extract.AmazonS3.Agents.ApiClientAuthenticationAgent>(),
                    InvokeAgent<UniversalMigrator.Extract.AmazonS3.Agents.AccessTokenAuthenticationAgent>(),
                    InvokeAgent<UniversalMigrator.Extract.AmazonS3.Agents.SessionTokenAuthenticationAgent>()),
                CreateLockedPhase(
                    InvokeAgent<UniversalMigrator.Common.AmazonS3.Agents.ApiClientInfoAgent>()),
                CreatePhase(
                    InvokeAgent<UniversalMigrator.Extract.AmazonS3.Agents.DocumentFileAgent>()));
        }
    }
}
