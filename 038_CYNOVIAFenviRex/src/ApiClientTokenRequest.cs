/*
 * Builds the form fields for an OAuth token request. Each With method returns a modified copy of
 * the record. WithApplication fills the client credentials and the first redirect URI from an
 * Application, and WithCode or WithRefreshToken sets the matching grant type. ToDictionary then
 * turns the record into form fields and leaves out any field whose value is blank.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CYNOVIA.FenviRex
{
    public record ApiClientTokenRequest : DisplayRecord
    {
        public string? Code { get; init; }
        public string? Refresh_Token { get; init; }
        public string? Client_Id { get; init; }
        public string? Client_Secret { get; init; }
        public string? Redirect_Uri { get; init; }
        public string? Grant_Type { get; init; }

        /// <summary>
        /// Each property goes through Coalesce before the blank filter. Keys use the lowercase
        /// OAuth names, and lookups in the returned dictionary ignore case.
        /// </summary>
        public Dictionary<string, string> ToDictionary()
        {
            var Dictionary = new Dictionary<string, string>
            {
                ["code"] = Code.Coalesce(),
                ["refresh_token"] = Refresh_Token.Coalesce(),
                ["client_id"] = Client_Id.Coalesce(),
                ["client_secret"] = Client_Secret.Coalesce(),
                ["redirect_uri"] = Redirect_Uri.Coalesce(),
                ["grant_type"] = Grant_Type.Coalesce(),
            };

            //Where
            var Filtered = Dictionary.Where(x => x.Value.IsNotBlank());

            //Dictionary
            return Filtered.ToDictionary(x => x.Key, x => x.Value, StringComparer.InvariantCultureIgnoreCase);
        }

        public ApiClientTokenRequest WithApplication(Application App)
        {
            // With no redirect URIs, FirstOrDefault leaves Redirect_Uri null, and ToDictionary
            // later drops that field if it is blank.
            return this with
            {
                Client_Id = App.Key,
                Client_Secret = App.Secret,
                Redirect_Uri = App.RedirectUris.FirstOrDefault(),
            };
        }

        public ApiClientTokenRequest WithCode(string Code)
        {
            return this with
            {
                Code = Code,
                Grant_Type = "authorization_code",
            };
        }

        public ApiClientTokenRequest WithRefreshToken(string Token)
        {
            return this with
            {
                Refresh_Token = Token,
                Grant_Type = "refresh_token",
            };
        }
    }
}
