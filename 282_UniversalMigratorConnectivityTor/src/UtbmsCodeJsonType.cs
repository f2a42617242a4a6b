/*
 * Lists the UTBMS code kinds: task, activity, expense, or unknown.
 */
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Tornedex
{
    public enum UtbmsCodeJsonType
    {
        /// <summary>
        /// Unknown is zero, so it is the default value.
        /// </summary>
        Unknown,
        Task,
        Activity,
        Expense
    }
}
