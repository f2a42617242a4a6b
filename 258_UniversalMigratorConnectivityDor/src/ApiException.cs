/*
 * Exception type carrying an optional message, passed straight to the base Exception.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.Dordelio;

public class ApiException : Exception
{
    public ApiException(string? Message = null) : base(Message)
    {
    }
}
