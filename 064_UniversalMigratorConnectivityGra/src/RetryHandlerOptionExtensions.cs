/*
 * Sets a retry option's private maximum-retry field directly through an UnsafeAccessor, skipping
 * the public setter, and returns the option for chaining.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.Kiota.Http.HttpClientLibrary.Middleware.Options;
namespace UniversalMigrator.Connectivity.Graph;
[SuppressMessage("ReSharper", "StringLiteralTypo")]
[SuppressMessage("Minor Code Smell", "S101:Types should be named in PascalCase")]
public static class RetryHandlerOptionExtensions
{
    /// <summary>
    /// The ref return lets SetMaxRetry assign the field in place.
    /// </summary>
    [UnsafeAccessor(UnsafeAccessorKind.Field, Name = "_maxRetry")]
    public static extern ref int MaxRetryRef(this RetryHandlerOption Input);
    public static RetryHandlerOption SetMaxRetry(this RetryHandlerOption Input, int? Value = default)
    {
        // A null Value stores 99999.
        Input.MaxRetryRef() = Value ?? 99999;
        return Input;
    }
}
