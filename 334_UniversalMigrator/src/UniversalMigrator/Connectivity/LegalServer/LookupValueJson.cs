/*
 * Holds one lookup value with its name and identifiers, plus the name, table, custom flag and
 * identifier of its lookup type, as init-only properties on a JsonRecord-derived record.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LegalServer
{
   public record LookupValueJson : JsonRecord
   {
      public long? Lookup_Value_Id { get; init; }
      public string? Lookup_Value_Name { get; init; }
      public string? Lookup_Value_Uuid { get; init; }
      public string? Lookup_Type_Name { get; init; }
      public string? Lookup_Type_Table_Name { get; init; }
      /// <summary>
      /// Unlike the other properties, this one is not nullable, so it reads false when it is never
      /// set.
      /// </summary>
      public bool Lookup_Type_Custom { get; init; }
      public string? Lookup_Type_Uuid { get; init; }

      public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
      {
         // Adds no fields of its own; the debugger display is whatever the base record builds.
         return base.GetDebuggerDisplayBuilder(Builder);
      }
   }
}
