/*
 * Declares the data members of the report JSON records as init-only properties. DownloadAsync
 * reads RequestAgain and Success from the status records, and ExportAsync reads Result from
 * ExportJobJson.
 */
using System.Text.Json.Serialization;
using System.Text.Json;
using System;
using UniversalMigrator.Connectivity.EBillity;
using System.Net.Http;

#region This file was partially generated using the extension method 'GenerateEndpointClassForRecord'.
namespace UniversalMigrator.Connectivity.EBillity
{
    public partial record AsyncStatusJson
    {
        #region Members
        public bool Completed { get; init; } = default;
        /// <summary>
        /// When true, the polling loops wait one second and ask again instead of finishing.
        /// </summary>
        public bool RequestAgain { get; init; } = default;
        /// <summary>
        /// Nullable so a response without progress is told apart from a progress of zero.
        /// </summary>
        public double? Progress { get; init; } = default;
        #endregion

        #region Serialization and Equality
        #endregion
    }

    public partial record GetBuildStatusJson
    {
        #region Members
        public long PageCount { get; init; } = default;
        #endregion

        #region Serialization and Equality
        #endregion
    }

    public partial record GetExportStatusJson
    {
        #region Members
        public string Token { get; init; } = default!;
        public string Uri { get; init; } = default!;
        #endregion

        #region Serialization and Equality
        #endregion
    }

    public partial record ResultJson
    {
        #region Members
        /// <summary>
        /// Copied into IsSuccess by the polling loops once RequestAgain is false.
        /// </summary>
        public bool Success { get; init; } = default;
        #endregion

        #region Serialization and Equality
        #endregion
    }

    public partial record ResultJson<T>
    {
        #region Members
        /// <summary>
        /// Marked non-null with default!, yet it stays null when the response omits it;
        /// DownloadAsync checks for that and treats it as failure.
        /// </summary>
        public T Result { get; init; } = default!;
        #endregion

        #region Serialization and Equality
        #endregion
    }

    public partial record ExportJobJson
    {
        #region Members
        public bool Success { get; init; } = default;
        /// <summary>
        /// Holds the job id that ExportAsync returns and that the export poll and download then
        /// use.
        /// </summary>
        public string Result { get; init; } = default!;
        #endregion

        #region Serialization and Equality
        #endregion
    }
}
#endregion
