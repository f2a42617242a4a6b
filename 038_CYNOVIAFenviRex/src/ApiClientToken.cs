/*
 * Holds the OAuth token fields returned by the token endpoint, with a debugger summary that names
 * the token type and endpoint, and adds a check for whether a refresh can be attempted.
 */
using System;

namespace CYNOVIA.FenviRex
{
    public record ApiClientToken : DisplayRecord
    {
        public string? Api_Endpoint { get; init; }
        public string? OrgKey { get; init; }
        public string? Refresh_Token { get; init; }
        public string? Access_Token { get; init; }
        public string? Token_Type { get; init; }
        public long? Expires_In { get; init; }
        public DateTimeOffset? Expires_At { get; init; }

        /// <summary>
        /// AccessToken and RefreshToken appear as fixed labels when set, so the debugger view shows
        /// which tokens exist rather than their values.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base
                .GetDebuggerDisplayBuilder(Builder)
                .Type.Add(Token_Type)
                .Prefix.Add(Api_Endpoint)
                .If(Access_Token != null, Then => Then.Data.Add("AccessToken"))
                .If(Refresh_Token != null, Then => Then.Data.Add("RefreshToken"))
                .If(Expires_In != null, Then => Then.Postfix.Add($"Expires in {Expires_In} seconds"))
            ;
        }
    }

    public static class ApiClientTokenExtensions
    {
        /// <summary>
        /// Returns false for a null token, for a null Refresh_Token, or for one that fails
        /// IsNotBlank, and true otherwise; callers can test before starting a refresh.
        /// </summary>
        public static bool CanRefresh(this ApiClientToken? This)
        {
            var CanRefresh = false;
            if (This != null)
            {
                var Token = This.Refresh_Token;
                if (
                    Token != null &&
                    Token.IsNotBlank()
                )
                {
                    CanRefresh = true;
                }
            }

            return CanRefresh;
        }
    }
}
