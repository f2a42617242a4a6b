/*
 * Reads the current user's profile by downloading an HTML page and picking values from its input
 * fields, keyed by names from the StringTable. It returns a UserJson only when the email field has
 * a non-blank value, and null otherwise.
 */
using System.Threading.Tasks;
using System.Threading;
using System.Collections.Generic;
using HtmlAgilityPack;
using Resources;

namespace UniversalMigrator.Connectivity.EBillity
{
    public class UserEndpoint
    : Endpoint
    {
        /// <summary>
        /// Each field's value comes from the input node whose key matches a StringTable name. A
        /// missing input leaves that property null instead of throwing.
        /// </summary>
        public async Task<UserJson?> GetCurrentUserAsync(
            CancellationToken Token = default)
        {
            // Stays null when the page has no non-blank email input, whatever the name fields
            // hold.
            UserJson? ret = default;

            //Read document...
            string _Content = await GetStringAsync(GetUri(StringTable.GetString70()), Token);
            HtmlDocument _Document = new HtmlDocument();
            _Document.LoadHtml(_Content);

            //Get data...
            string _EmailKey = StringTable.GetString71();
            string _FirstNameKey = StringTable.GetString72();
            string _MiddleNameKey = StringTable.GetString73();
            string _LastNameKey = StringTable.GetString74();
            // Maps input nodes found in the parsed page by key, so each lookup below is a
            // dictionary probe.
            Dictionary<string, HtmlAgilityPack.InputNode> _InputDictionary =
            _Document
            .DocumentNode
            .GetInputNodeDictionary();

            //Set...
            UserJson _UserJson = new UserJson()
            {
                Email = _InputDictionary.TryGetValue(_EmailKey)?.Value, 
                FirstName = _InputDictionary.TryGetValue(_FirstNameKey)?.Value, 
                MiddleName = _InputDictionary.TryGetValue(_MiddleNameKey)?.Value, 
                LastName = _InputDictionary.TryGetValue(_LastNameKey)?.Value
            };

            //Check for empty...
            if(_UserJson.Email.IsNotBlank())
            {
                ret = _UserJson;
            }

            return ret;
        }
    }
}
