/*
 * An endpoint for QuestionnaireJson on ApiClient, which hands EndpointBase the name
 * seltalio_pm__Questionnaire__c and nothing more.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class QuestionnaireEndpoint
    : EndpointBase<QuestionnaireJson, ApiClient>
{
    public QuestionnaireEndpoint()
        : base("seltalio_pm__Questionnaire__c")
    {

    }
}
