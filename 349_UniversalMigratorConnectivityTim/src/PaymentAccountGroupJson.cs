/*
 * Records a payment account group's name and description, and adds the name to the debugger
 * display that the base builds.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Net.Http.Headers;
using System.Reflection.Metadata;
using System.Text.Json;
using System.Text.Json.Serialization;
namespace UniversalMigrator.Connectivity.TimeSolv;

public record class PaymentAccountGroupJson : JsonBase<long>
{
    /// <summary>
    /// Name and Description are null until set, despite the null! initializers.
    /// </summary>
    public string  Name { get; init; }  = null!;
    public string Description { get; init; } = null!;
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}
