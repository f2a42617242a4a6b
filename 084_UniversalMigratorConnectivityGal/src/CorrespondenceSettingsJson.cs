using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using UniversalMigrator.Connectivity.Galnonix;

namespace UniversalMigrator.Connectivity.Galnonix;

[System.CodeDom.Compiler.GeneratedCode("ExpressionGenerator", "2026-11-20 16:10:00")]
[System.Runtime.Versioning.RequiresPreviewFeatures]
[DebuggerDisplay("{" + nameof(GetDebuggerDisplayBuilder) + "().ToString(),nq}")]
public record CorrespondenceSettingsJson : DisplayRecord
{

   protected override Type EqualityContract => typeof(CorrespondenceSettingsJson);

   public required string Email { get; init; }

   public required string SMS { get; init; }

   /// <inheritdoc/>
   public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
      .Data
         .Add((IEnumerable<string>)[Email, SMS])
      ;

   /// <inheritdoc/>
   public override string ToString()
   {
      StringBuilder stringBuilder = new(CorrespondenceSettingsJson_CSharp.At0);
      stringBuilder.Append(CorrespondenceSettingsJson_CSharp.At1);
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
         builder.Append(CorrespondenceSettingsJson_CSharp.At2);
      }

      _ = builder.Append(CorrespondenceSettingsJson_CSharp.At3).Append(Email);
      _ = builder.Append(CorrespondenceSettingsJson_CSharp.At4).Append(SMS);
      return true;
   }

   /// <inheritdoc/>
   public override int GetHashCode()
   {
      int hash = base.GetHashCode();
      EqualityComparer<string> comparer = EqualityComparer<string>.Default;
      string email = Email;
      hash = -1521134295 * hash + comparer.GetHashCode(email);
      return -1521134295 * hash + EqualityComparer<string>.Default.GetHashCode(SMS);
   }

   public virtual bool Equals(CorrespondenceSettingsJson? other)
   {
      return (object)this == other || base.Equals((DisplayRecord?)other)
                           && EqualityComparer<string>.Default.Equals(Email, other!.Email)
                           && EqualityComparer<string>.Default.Equals(SMS, other.SMS)
                           ;
   }

   protected CorrespondenceSettingsJson(CorrespondenceSettingsJson original) : base(original)
   {
      Email = original.Email;
      SMS = original.SMS;
   }
}
file static class CorrespondenceSettingsJson_CSharp
{
   public const string At0 = "CorrespondenceSettingsJson";
   public const string At1 = " { ";
   public const string At2 = ", ";
   public const string At3 = nameof(CorrespondenceSettingsJson.Email) + " = ";
   public const string At4 = nameof(CorrespondenceSettingsJson.SMS) + " = ";
}
