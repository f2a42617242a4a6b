/*
 * Models a questionnaire record that adds no fields to ExternalJsonBase, only its own equality
 * contract.
 */
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Connectivity.Seltalio.Json;

public record QuestionnaireJson : ExternalJsonBase
{
    /// <inheritdoc />
    protected override Type EqualityContract => typeof(QuestionnaireJson);
}
