/*
 * An endpoint for QuestionnaireOutputJson on ApiClient. Its only setup is passing the name
 * seltalio_pm__Questionnaire_Output__c to EndpointBase.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class QuestionnaireOutputEndpoint
    : EndpointBase<QuestionnaireOutputJson, ApiClient>
{
    public QuestionnaireOutputEndpoint()
        : base("seltalio_pm__Questionnaire_Output__c")
    {

    }
}
