using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using UniversalMigrator.Connectivity.Galnonix;

namespace UniversalMigrator.Connectivity.Galnonix;

[System.CodeDom.Compiler.GeneratedCode("ExpressionGenerator", "2026-11-20 16:10:00")]
[System.Runtime.Versioning.RequiresPreviewFeatures]
[DebuggerDisplay("{" + nameof(GetDebuggerDisplayBuilder) + "().ToString(),nq}")]
public record NameSettingsJson : DisplayRecord
{

   protected override Type EqualityContract => typeof(NameSettingsJson);

   public required string AvatarURL { get; init; }

   public required string DisplayName { get; init; }

   public required string FullName { get; init; }

   public required string SignatureURL { get; init; }

   /// <inheritdoc/>
   public override string ToString()
   {
      StringBuilder stringBuilder = new(NameSettingsJson_CSharp.At0);
      stringBuilder.Append(NameSettingsJson_CSharp.At1);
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
         builder.Append(NameSettingsJson_CSharp.At2);
      }

      _ = builder.Append(NameSettingsJson_CSharp.At3).Append(AvatarURL);
      _ = builder.Append(NameSettingsJson_CSharp.At4).Append(DisplayName);
      _ = builder.Append(NameSettingsJson_CSharp.At5).Append(FullName);
      _ = builder.Append(NameSettingsJson_CSharp.At6).Append(SignatureURL);
      return true;
   }

   /// <inheritdoc/>
   public override int GetHashCode()
   {
      int hash = base.GetHashCode();
      EqualityComparer<string> comparer = EqualityComparer<string>.Default;
      string avatarUrl = AvatarURL;
      hash = -1521134295 * hash + comparer.GetHashCode(avatarUrl);
      hash = -1521134295 * hash + EqualityComparer<string>.Default.GetHashCode(DisplayName);
      hash = -1521134295 * hash + EqualityComparer<string>.Default.GetHashCode(FullName);
      return -1521134295 * hash + EqualityComparer<string>.Default.GetHashCode(SignatureURL);
   }

   public virtual bool Equals(NameSettingsJson? other)
   {
      return (object)this == other || base.Equals((DisplayRecord?)other)
                           && EqualityComparer<string>.Default.Equals(AvatarURL, other!.AvatarURL)
                           && EqualityComparer<string>.Default.Equals(DisplayName, other.DisplayName)
                           && EqualityComparer<string>.Default.Equals(FullName, other.FullName)
                           && EqualityComparer<string>.Default.Equals(SignatureURL, other.SignatureURL)
                           ;
   }

   protected NameSettingsJson(NameSettingsJson original) : base(original)
   {
      AvatarURL = original.AvatarURL;
      DisplayName = original.DisplayName;
      FullName = original.FullName;
      SignatureURL = original.SignatureURL;
   }
}
file static class NameSettingsJson_CSharp
{
   public const string At0 = "NameSettingsJson";
   public const string At1 = " { ";
   public const string At2 = ", ";
   public const string At3 = nameof(NameSettingsJson.AvatarURL) + " = ";
   public const string At4 = nameof(NameSettingsJson.DisplayName) + " = ";
   public const string At5 = nameof(NameSettingsJson.FullName) + " = ";
   public const string At6 = nameof(NameSettingsJson.SignatureURL) + " = ";
}
