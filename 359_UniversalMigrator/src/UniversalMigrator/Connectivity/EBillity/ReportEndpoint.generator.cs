/*
 * Declares ReportEndpoint as an Endpoint with a parameterless constructor, along with the debugger
 * display parts of the JSON records it exchanges. AsyncStatusJson is the base of the build and
 * export status records. ResultJson<T> wraps a typed Result under ResultJson, and ExportJobJson is
 * standalone. Each override starts from the base record's builder and chains its own entries onto
 * it, so derived records show their parent's entries first.
 */
using UniversalMigrator.Connectivity.EBillity;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.Json;
using Resources;
#region This file was partially generated using the extension method 'GenerateEndpointClassForRecord'.
namespace UniversalMigrator.Connectivity.EBillity
{
    public partial class ReportEndpoint
    : Endpoint
    {
        /// <summary>
        /// Adds nothing beyond Endpoint's own construction.
        /// </summary>
        public ReportEndpoint()
        :
        base()
        { 
        }
    }

    public partial record AsyncStatusJson 
    : JsonRecord
    {
        #region Serialization, Equality and Debugger Display
        /// <summary>
        /// Adds Progress as a status expression labelled by a StringTable string on top of
        /// JsonRecord's display.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return 
                base
                .GetDebuggerDisplayBuilder(Builder)
                .Status
                .AddExpression(Progress, StringTable.GetString25());
        }
        #endregion
    }

    public partial record GetBuildStatusJson
    : AsyncStatusJson 
    {
        #region Serialization, Equality and Debugger Display
        #endregion
    }

    public partial record GetExportStatusJson
    : AsyncStatusJson 
    {
        #region Serialization, Equality and Debugger Display
        /// <summary>
        /// Starts from AsyncStatusJson's display and appends the Progress expression again with the
        /// same label.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return 
                base
                .GetDebuggerDisplayBuilder(Builder)
                .Status
                .AddExpression(Progress, StringTable.GetString25());
        }
        #endregion
    }

    public partial record ResultJson 
    : JsonRecord
    {
        #region Serialization, Equality and Debugger Display
        #endregion
    }

    public partial record ResultJson<T> 
    : ResultJson
    {
        #region Serialization, Equality and Debugger Display
        /// <summary>
        /// Appends the wrapped Result through TryAdd after ResultJson's entries.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return 
                base
                .GetDebuggerDisplayBuilder(Builder)
                .TryAdd(Result);
        }
        #endregion
    }

    public partial record ExportJobJson 
    : JsonRecord
    {
        #region Serialization, Equality and Debugger Display
        /// <summary>
        /// Shows the returned job id under Data and Success as a status flag.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return 
                base
                .GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Result)
                .Status.IsSuccess(Success);
        }
        #endregion
    }
}
#endregion
