/*
 * Turns role text into a role value, ignoring case, so "to", "To" and "TO" all give To; null or
 * any other text gives Unknown.
 */
using System;

namespace UniversalMigrator.Extract.LawLogix.Legacy
{
    internal static class CommunicationParticipatingEmailRoles
    {
        public static CommunicationParticipatingEmailRole Parse(string Input) => Input?.ToUpperInvariant() switch
        {
            "TO" => CommunicationParticipatingEmailRole.To,
            "CC" => CommunicationParticipatingEmailRole.CC,
            "BCC" => CommunicationParticipatingEmailRole.BCC,
            _ => CommunicationParticipatingEmailRole.Unknown
        };
    }
}
