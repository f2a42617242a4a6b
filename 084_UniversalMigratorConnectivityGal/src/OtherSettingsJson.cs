using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using UniversalMigrator.Connectivity.Galnonix;

namespace UniversalMigrator.Connectivity.Galnonix;

[System.CodeDom.Compiler.GeneratedCode("ExpressionGenerator", "2026-11-20 16:10:00")]
[System.Runtime.Versioning.RequiresPreviewFeatures]
[DebuggerDisplay("{" + nameof(GetDebuggerDisplayBuilder) + "().ToString(),nq}")]
public record OtherSettingsJson : DisplayRecord
{

   protected override Type EqualityContract => typeof(OtherSettingsJson);

   public required bool readOnly { get; init; }

   public required bool use2Factor { get; init; }

   /// <inheritdoc/>
   public override string ToString()
   {
      StringBuilder stringBuilder = new(OtherSettingsJson_CSharp.At0);
      stringBuilder.Append(OtherSettingsJson_CSharp.At1);
      if (PrintMembers(stringBuilder))
      {
         stringBuilder.Append(' ');
      }

      stringBuilder.Append('}');
      return stringBuilder.ToString();
   }

   /// <inheritdoc/>
   protected override bool PrintMembers(StringBuilder builder)
   {
      if (base.PrintMembers(builder))
      {
         builder.Append(OtherSettingsJson_CSharp.At2);
      }

      _ = builder.Append(OtherSettingsJson_CSharp.At3).Append(readOnly);
      _ = builder.Append(OtherSettingsJson_CSharp.At4).Append(use2Factor);
      return true;
   }

   /// <inheritdoc/>
   public override int GetHashCode()
   {
      int hash = base.GetHashCode();
      EqualityComparer<bool> comparer = EqualityComparer<bool>.Default;
      bool isReadOnly = readOnly;
      hash = -1521134295 * hash + comparer.GetHashCode(isReadOnly);
      return -1521134295 * hash + EqualityComparer<bool>.Default.GetHashCode(use2Factor);
   }

   public virtual bool Equals(OtherSettingsJson? other)
   {
      return (object)this == other || base.Equals((DisplayRecord?)other)
                           && EqualityComparer<bool>.Default.Equals(readOnly, other!.readOnly)
                           && EqualityComparer<bool>.Default.Equals(use2Factor, other.use2Factor)
                           ;
   }

   protected OtherSettingsJson(OtherSettingsJson original) : base(original)
   {
      readOnly = original.readOnly;
      use2Factor = original.use2Factor;
   }
}
file static class OtherSettingsJson_CSharp
{
   public const string At0 = "OtherSettingsJson";
   public const string At1 = " { ";
   public const string At2 = ", ";
   public const string At3 = nameof(OtherSettingsJson.readOnly) + " = ";
   public const string At4 = nameof(OtherSettingsJson.use2Factor) + " = ";
}
