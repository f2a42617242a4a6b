using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using UniversalMigrator.Connectivity.Galnonix;

namespace UniversalMigrator.Connectivity.Galnonix;

[System.CodeDom.Compiler.GeneratedCode("ExpressionGenerator", "2026-11-20 16:10:00")]
[System.Runtime.Versioning.RequiresPreviewFeatures]
[DebuggerDisplay("{" + nameof(GetDebuggerDisplayBuilder) + "().ToString(),nq}")]
public record AllPreferencesJson : DisplayRecord
{

   protected override Type EqualityContract => typeof(AllPreferencesJson);

   public required CorrespondenceSettingsJson CorrespondenceInfo { get; init; }

   public required bool HasOfficeAccount { get; init; }

   public required NameSettingsJson NameInfo { get; init; }

   public required object OfficeInfo { get; init; }

   public required OtherSettingsJson OtherInfo { get; init; }

   public required PreferencesJson prefs { get; init; }

   public required PvqSettingsJson PVQInfo { get; init; }

   /// <inheritdoc/>
   public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
      .Data
         .Add(CorrespondenceInfo?.Email)
      ;

   /// <inheritdoc/>
   public override string ToString()
   {
      StringBuilder stringBuilder = new(AllPreferencesJson_CSharp.At0);
      stringBuilder.Append(AllPreferencesJson_CSharp.At1);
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
         builder.Append(AllPreferencesJson_CSharp.At2);
      }

      _ = builder.Append(AllPreferencesJson_CSharp.At3).Append(CorrespondenceInfo);
      _ = builder.Append(AllPreferencesJson_CSharp.At4).Append(HasOfficeAccount);
      _ = builder.Append(AllPreferencesJson_CSharp.At5).Append(NameInfo);
      _ = builder.Append(AllPreferencesJson_CSharp.At6).Append(OfficeInfo);
      _ = builder.Append(AllPreferencesJson_CSharp.At7).Append(OtherInfo);
      _ = builder.Append(AllPreferencesJson_CSharp.At8).Append(prefs);
      _ = builder.Append(AllPreferencesJson_CSharp.At9).Append(PVQInfo);
      return true;
   }

   /// <inheritdoc/>
   public override int GetHashCode()
   {
      int hash = base.GetHashCode();
      EqualityComparer<CorrespondenceSettingsJson> comparer = EqualityComparer<CorrespondenceSettingsJson>.Default;
      CorrespondenceSettingsJson correspondenceInfo = CorrespondenceInfo;
      hash = -1521134295 * hash + comparer.GetHashCode(correspondenceInfo);
      hash = -1521134295 * hash + EqualityComparer<bool>.Default.GetHashCode(HasOfficeAccount);
      hash = -1521134295 * hash + EqualityComparer<NameSettingsJson>.Default.GetHashCode(NameInfo);
      hash = -1521134295 * hash + EqualityComparer<object>.Default.GetHashCode(OfficeInfo);
      hash = -1521134295 * hash + EqualityComparer<OtherSettingsJson>.Default.GetHashCode(OtherInfo);
      hash = -1521134295 * hash + EqualityComparer<PreferencesJson>.Default.GetHashCode(prefs);
      return -1521134295 * hash + EqualityComparer<PvqSettingsJson>.Default.GetHashCode(PVQInfo);
   }

   public virtual bool Equals(AllPreferencesJson? other)
   {
      return (object)this == other || base.Equals((DisplayRecord?)other)
                           && EqualityComparer<CorrespondenceSettingsJson>.Default.Equals(CorrespondenceInfo, other!.CorrespondenceInfo)
                           && EqualityComparer<bool>.Default.Equals(HasOfficeAccount, other.HasOfficeAccount)
                           && EqualityComparer<NameSettingsJson>.Default.Equals(NameInfo, other.NameInfo)
                           && EqualityComparer<object>.Default.Equals(OfficeInfo, other.OfficeInfo)
                           && EqualityComparer<OtherSettingsJson>.Default.Equals(OtherInfo, other.OtherInfo)
                           && EqualityComparer<PreferencesJson>.Default.Equals(prefs, other.prefs)
                           && EqualityComparer<PvqSettingsJson>.Default.Equals(PVQInfo, other.PVQInfo)
                           ;
   }

   protected AllPreferencesJson(AllPreferencesJson original) : base(original)
   {
      CorrespondenceInfo = original.CorrespondenceInfo;
      HasOfficeAccount = original.HasOfficeAccount;
      NameInfo = original.NameInfo;
      OfficeInfo = original.OfficeInfo;
      OtherInfo = original.OtherInfo;
      prefs = original.prefs;
      PVQInfo = original.PVQInfo;
   }
}
file static class AllPreferencesJson_CSharp
{
   public const string At0 = "AllPreferencesJson";
   public const string At1 = " { ";
   public const string At2 = ", ";
   public const string At3 = nameof(AllPreferencesJson.CorrespondenceInfo) + " = ";
   public const string At4 = nameof(AllPreferencesJson.HasOfficeAccount) + " = ";
   public const string At5 = nameof(AllPreferencesJson.NameInfo) + " = ";
   public const string At6 = nameof(AllPreferencesJson.OfficeInfo) + " = ";
   public const string At7 = nameof(AllPreferencesJson.OtherInfo) + " = ";
   public const string At8 = nameof(AllPreferencesJson.prefs) + " = ";
   public const string At9 = nameof(AllPreferencesJson.PVQInfo) + " = ";
}
