/*
 * Defines the shared response base with fault and time fields, helpers that read or reject a
 * response, the exception types raised for API faults, and a transaction reference record.
 * ThrowOnError turns a populated Fault into a FaultException. AsEnumerable reads a response's
 * items and treats a null response as empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks
{
    public abstract record ResponseJson : JsonRecord
    {
        [JsonPropertyName("fault")]
        public FaultJson? Fault
        {
            get;
            init;
        }

        [JsonPropertyName("time")]
        public DateTimeOffset? Time
        {
            get;
            init;
        }

        /// <summary>
        /// Each concrete response decides how its payload becomes a flat sequence of items.
        /// </summary>
        public abstract IEnumerable<object> GetValues();
    }

    public static class ResponseJsonExtensions
    {
        public static IEnumerable<object> AsEnumerable(this ResponseJson? This)
        {
            return This?.GetValues() ?? Enumerable.Empty<object>();
        }

        /// <summary>
        /// Returns quietly for a null response or one without a fault; otherwise the caller
        /// receives the original FaultJson through FaultException.Fault.
        /// </summary>
        public static void ThrowOnError(this ResponseJson? This)
        {
            if (This?.Fault is {} fault)
            {
                throw new FaultException(fault);
            }
        }
    }

    public class ApiClientException : Exception
    {
        public ApiClientException(string Message) : base(Message)
        {
        }
    }

    public class FaultException : ApiClientException
    {
        public FaultJson Fault { get; }

        /// <summary>
        /// Starts from fixed text, appends the fault type when it is not blank, then appends text
        /// drawn from each error's Detail and Message, skipping blank values.
        /// </summary>
        private static string GetMessage(FaultJson Input)
        {
            var message = $"Internal application error.";
            if (Input.Type.IsNotBlank())
            {
                message += $"{Input.Type})";
            }
            foreach (var error in Input.Errors.EmptyIfNull())
            {
                message += new[] { error.Detail, error.Message }.WhereIsNotBlank().Coalesce();
            }
            return message;
        }

        public FaultException(FaultJson Input) : base(GetMessage(Input))
        {
            Fault = Input;
        }
    }

    public record TransactionRefJson : JsonRecord, IPolyRef
    {
        /// <summary>
        /// TxnType is read through StringToJsonTypeConverter, so Type holds the converted object
        /// rather than the raw string.
        /// </summary>
        [JsonPropertyName("TxnType")]
        [JsonConverter(typeof(StringToJsonTypeConverter))]
        public object? Type
        {
            get;
            init;
        }

        [JsonPropertyName("TxnId")]
        public string? Id
        {
            get;
            init;
        }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Id.Add(Id);
        }
    }
}
