/*
 * Session token record holding a single session id. It turns the id into the cookie set sent with
 * requests, and its debugger display reports it as valid only when the id is not blank.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UniversalMigrator.Connectivity.EBillity
{
    public record ApiClientToken : DisplayRecord
    {
        public required String SessionId { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                       .Status.IsValid(new[]{SessionId}.Where(x => x.IsBlank()).IsEmpty());
        }

        /// <summary>
        /// Keys compare case-insensitively, so the result matches the cookie-name set in
        /// ApiClientTokenNames.
        /// </summary>
        public IDictionary<String, String> ToCookieDictionary()
        {
            var ret     = new Dictionary<String, String>(StringComparer.InvariantCultureIgnoreCase)
            {
                { ApiClientTokenNames.SessionId, SessionId }
            };

            return(ret);
        }
    }
}
