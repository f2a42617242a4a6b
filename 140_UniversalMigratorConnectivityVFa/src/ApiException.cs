/*
 * Thrown by Endpoint.AcceptJsonAsync when a response body fails to deserialize.
 */
using System;

namespace UniversalMigrator.Connectivity.VFairs;

public class ApiException : Exception
{
    public ApiException(string message)
    : base(message)
    {
    }
}
