/*
 * Fetches the currently authenticated user by sending one fixed GraphQL query through
 * ApiClient.Graphql. GetCurrentUserAsync builds a variables map with a null locale and sends it
 * with the query text and operation name. It then unwraps the me field from the response data.
 * Nothing is cached, so each call makes a new request.
 */
namespace UniversalMigrator.Connectivity.Cvent;

/// <summary>
/// Encapsulates information about a user endpoint.
/// </summary>
public class UserEndpoint : Endpoint
{
    /// <summary>
    /// Must match the name declared after the query keyword in CurrentUserQuery, because the server
    /// uses operationName to pick the operation in the document to run.
    /// </summary>
    private const string CurrentUserOperationName = "ME";

    /// <summary>
    /// Declares one optional variable, $locale, which only the address field uses. Every object
    /// selection also asks for __typename. The single root field, me, is read back through
    /// CurrentUserDataJson.Me.
    /// </summary>
    private const string CurrentUserQuery =
        """
        query ME($locale: String) {
          me {
            id
            firstName
            lastName
            pronouns
            address(locale: $locale) {
              country
              countryCode
              city
              region
              regionCode
              __typename
            }
            headline
            bio
            company
            designation
            facebookUrl
            linkedInUrl
            prefix
            profilePicture
            title
            twitterUrl
            visibility
            virtual
            websiteUrl
            professionalInterests {
              id
              text
              commonInterest
              __typename
            }
            event {
              features {
                exhibitorsPresent
                eventAds
                myAppointments
                topicBasedNetworking
                __typename
              }
              appointmentEvents {
                id
                __typename
              }
              format
              links {
                surveys
                __typename
              }
              __typename
            }
            permissions {
              roles {
                boothStaff
                __typename
              }
              __typename
            }
            admissionItem {
              regDeadline
              allowRegistrationModification
              __typename
            }
            exhibitorConsentQuestion {
              id
              title
              questionText
              optOutText
              optInText
              optOutId
              optInId
              __typename
            }
            exhibitorConsentAnswer {
              answerId
              choice {
                id
                __typename
              }
              __typename
            }
            globalContactProfileConsentQuestion {
              id
              title
              questionText
              optOutText
              optInText
              optOutId
              optInId
              __typename
            }
            globalContactProfileConsentAnswer {
              answerId
              choice {
                id
                __typename
              }
              __typename
            }
            __typename
          }
        }
        """;

    /// <summary>
    /// Returns the currently authenticated user.
    /// </summary>
    /// <param name="Token">A token to cancel the asynchronous task.</param>
    /// <returns>The asynchronous task result is the item.</returns>
    public async Task<CurrentUserJson?> GetCurrentUserAsync(
        CancellationToken Token = default)
    {
        // The key comes from the Locale property name via CamelCase, tying it to the $locale
        // variable in the query. The null value is still written as JSON null, so the server
        // receives an explicit null for the nullable String.
        var Variables =
            new Dictionary<string, string>
            {
                [nameof(CurrentUserVariablesJson.Locale).CamelCase()] = 
                    null,
            };

        // Passing CurrentUserOperationName sends "ME" as operationName, alongside the query text
        // and the variables map.
        var Response =
            await ApiClient.Graphql.SendAsync<CurrentUserDataJson>(
                CurrentUserQuery, Variables, CurrentUserOperationName, Token).DefaultAwait();

        // Null-conditional access returns null when the response, its data, or the me field is
        // absent, instead of throwing.
        return Response?.Data?.Me;
    }
}
