/*
 * Holds a matter stage with a name, an optional position and an optional practice area id, and
 * shows only the name in the debugger display.
 */
using System;
using System.Data.Json;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Text.Json;
using System.Text.Json.Serialization;

#pragma warning disable IDE0079
#pragma warning disable IDE0010
#pragma warning disable CA1716
#pragma warning disable CA1710

namespace CYNOVIA.Clio.Entities.Json
{
    public partial record MatterStageJson : JsonBase<Int64, MatterStageJson>
    {
        public string Name { get; init; }
        /// <summary>
        /// Nullable, so a stage without an order or a practice area keeps null instead of 0.
        /// </summary>
        public Int64? Order { get; init; }
        public Int64? Practice_Area_Id { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Name);
        }
    }
}
