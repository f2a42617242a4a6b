/*
 * Turns selected exceptions into plain-language warnings on a logger. The checks run in order, and
 * the first matching case logs a multi-line explanation joined from its lines; an exception that
 * matches no case logs nothing.
 */
using Microsoft.Data.SqlClient;
using System;
using System.Text.Json;
using UniversalMigrator;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using System.Net;
using System.Net.Http;

namespace UniversalMigrator.Exceptions;

internal static class FriendlyErrorExceptions
{
    public static void LogErrorDescription(this Framework.ILogger This, Exception exception)
    {
        // Matches only a 500 status, so other status codes fall through to the later checks.
        if (exception is InvalidStatusCodeException { StatusCode: HttpStatusCode.InternalServerError })
        {
            This.Warning(new[] { "This error often means that the server has a bug that is preventing data from being retrieved." }.JoinLine());

            // Returning here stops the later checks from logging a second explanation for the same
            // exception.
            return;
        }

        if (exception is InvalidStatusCodeException { StatusCode: HttpStatusCode.Unauthorized })
        {
            This.Warning(new[] { "This error often means that your connection to the server is no longer active.",
                                 "This may happen because:",
                                 "* You were logged in for too long and your connection timed out",
                                 "* Another person logged in as the same user and that disconnected this connection",
                                 "* The account you were using has been disabled or your IP address has been blocked.",
                                 "Next Steps:",
                                 "* You should ensure only you are using this this login and try again" }.JoinLine());

            return;
        }

        if (exception is DuplicateKeyException Duplicate)
        {
            // The "Not Specified" entry is the fallback for when the exception's table name is
            // blank.
            var Table = new[] { Duplicate.Table, "Not Specified" }.WhereIsNotBlank().Coalesce();
            var Column = new[] { Duplicate.Column, "Not Specified" }.WhereIsNotBlank().Coalesce();
            var Value = new[] { Duplicate.Value, "Not Specified" }.WhereIsNotBlank().Coalesce();

            // The {Table}, {Column} and {Value} tokens are plain text, with no interpolation; the
            // three values passed after the message follow them in the same order.
            This.Warning(new[] { "This error means that an item tried to be added to the database but it was already in the database.",
                                 "This may happen because:",
                                 "* This database had been used previously and already had items in it",
                                 "* A programming error whereby an item was thought to be unique but was not",
                                 "Details:",
                                 "* Table:  {Table}",
                                 "* Column: {Column}",
                                 "* Value:  {Value}",
                                 "Next Steps:",
                                 "* You should try again using a completely empty database",
                                 "* If the issue persists, you should report this to Universal Migrator support" }.JoinLine(), Table, Column, Value);
        }
    }
}
