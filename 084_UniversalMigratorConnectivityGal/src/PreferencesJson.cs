using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using UniversalMigrator.Connectivity.Galnonix;

namespace UniversalMigrator.Connectivity.Galnonix;

[System.CodeDom.Compiler.GeneratedCode("ExpressionGenerator", "2026-11-20 16:10:00")]
[System.Runtime.Versioning.RequiresPreviewFeatures]
[DebuggerDisplay("{" + nameof(GetDebuggerDisplayBuilder) + "().ToString(),nq}")]
public record PreferencesJson : DisplayRecord
{

   protected override Type EqualityContract => typeof(PreferencesJson);

   public required System.Collections.Immutable.ImmutableList<bool> ActiveWorkDays { get; init; } = [];

   public required bool AllowLiveChat { get; init; }

   public bool WantInlinePDFReport { get; init; }

   public required bool AllowMultiTimer { get; init; }

   public required long AutoCompleteMaxHelpItems { get; init; }

   public required bool AutoExpandActivityCodes { get; init; }

   public required bool AutoFillCasefileClient { get; init; }

   public required bool AutoFillCasefileFromDescription { get; init; }

   public required bool AutoSpellCheckOnSave { get; init; }

   public required System.Collections.Immutable.ImmutableList<string> DashboardOrder { get; init; } = [];

   public bool DefaultContextMenu { get; init; }

   public required bool IncludeActivityCodeInDescription { get; init; }

   public required bool InstantDataValidation { get; init; }

   public required bool RememberLastCasefileOnScreens { get; init; }

   public bool ShowHeatMapOnLogon { get; init; }

   public bool ShowMoneyInAutoInvoicePopup { get; init; }

   public bool UseAssignedLawyerOnTimeSheet { get; init; }

   /// <inheritdoc/>
   public override string ToString()
   {
      StringBuilder stringBuilder = new(PreferencesJson_CSharp.At0);
      stringBuilder.Append(PreferencesJson_CSharp.At1);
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
         builder.Append(PreferencesJson_CSharp.At2);
      }

      _ = builder.Append(PreferencesJson_CSharp.At3).Append(ActiveWorkDays);
      _ = builder.Append(PreferencesJson_CSharp.At4).Append(AllowLiveChat);
      _ = builder.Append(PreferencesJson_CSharp.At5).Append(WantInlinePDFReport);
      _ = builder.Append(PreferencesJson_CSharp.At6).Append(AllowMultiTimer);
      _ = builder.Append(PreferencesJson_CSharp.At7).Append(AutoCompleteMaxHelpItems);
      _ = builder.Append(PreferencesJson_CSharp.At8).Append(AutoExpandActivityCodes);
      _ = builder.Append(PreferencesJson_CSharp.At9).Append(AutoFillCasefileClient);
      _ = builder.Append(PreferencesJson_CSharp.At10).Append(AutoFillCasefileFromDescription);
      _ = builder.Append(PreferencesJson_CSharp.At11).Append(AutoSpellCheckOnSave);
      _ = builder.Append(PreferencesJson_CSharp.At12).Append(DashboardOrder);
      _ = builder.Append(PreferencesJson_CSharp.At13).Append(DefaultContextMenu);
      _ = builder.Append(PreferencesJson_CSharp.At14).Append(IncludeActivityCodeInDescription);
      _ = builder.Append(PreferencesJson_CSharp.At15).Append(InstantDataValidation);
      _ = builder.Append(PreferencesJson_CSharp.At16).Append(RememberLastCasefileOnScreens);
      _ = builder.Append(PreferencesJson_CSharp.At17).Append(ShowHeatMapOnLogon);
      _ = builder.Append(PreferencesJson_CSharp.At18).Append(ShowMoneyInAutoInvoicePopup);
      _ = builder.Append(PreferencesJson_CSharp.At19).Append(UseAssignedLawyerOnTimeSheet);
      return true;
   }

   /// <inheritdoc/>
   public override int GetHashCode()
   {
      int hash = (-1521134295 * ((base.GetHashCode() * -1521134295 + EqualityComparer<System.Collections.Immutable.ImmutableList<bool>>.Default.GetHashCode(ActiveWorkDays)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(AllowLiveChat)) + EqualityComparer<bool>.Default.GetHashCode(WantInlinePDFReport)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(AllowMultiTimer);
      EqualityComparer<long> comparer = EqualityComparer<long>.Default;
      long maxHelpItems = AutoCompleteMaxHelpItems;
      return ((((((((((((-1521134295 * hash + comparer.GetHashCode(maxHelpItems)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(AutoExpandActivityCodes)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(AutoFillCasefileClient)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(AutoFillCasefileFromDescription)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(AutoSpellCheckOnSave)) * -1521134295 + EqualityComparer<System.Collections.Immutable.ImmutableList<string>>.Default.GetHashCode(DashboardOrder)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(DefaultContextMenu)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IncludeActivityCodeInDescription)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(InstantDataValidation)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(RememberLastCasefileOnScreens)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(ShowHeatMapOnLogon)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(ShowMoneyInAutoInvoicePopup)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(UseAssignedLawyerOnTimeSheet);
   }

   public virtual bool Equals(PreferencesJson? other)
   {
      return (object)this == other || base.Equals((DisplayRecord?)other)
                           && EqualityComparer<System.Collections.Immutable.ImmutableList<bool>>.Default.Equals(ActiveWorkDays, other!.ActiveWorkDays)
                           && EqualityComparer<bool>.Default.Equals(AllowLiveChat, other.AllowLiveChat)
                           && EqualityComparer<bool>.Default.Equals(WantInlinePDFReport, other.WantInlinePDFReport)
                           && EqualityComparer<bool>.Default.Equals(AllowMultiTimer, other.AllowMultiTimer)
                           && EqualityComparer<long>.Default.Equals(AutoCompleteMaxHelpItems, other.AutoCompleteMaxHelpItems)
                           && EqualityComparer<bool>.Default.Equals(AutoExpandActivityCodes, other.AutoExpandActivityCodes)
                           && EqualityComparer<bool>.Default.Equals(AutoFillCasefileClient, other.AutoFillCasefileClient)
                           && EqualityComparer<bool>.Default.Equals(AutoFillCasefileFromDescription, other.AutoFillCasefileFromDescription)
                           && EqualityComparer<bool>.Default.Equals(AutoSpellCheckOnSave, other.AutoSpellCheckOnSave)
                           && EqualityComparer<System.Collections.Immutable.ImmutableList<string>>.Default.Equals(DashboardOrder, other.DashboardOrder)
                           && EqualityComparer<bool>.Default.Equals(DefaultContextMenu, other.DefaultContextMenu)
                           && EqualityComparer<bool>.Default.Equals(IncludeActivityCodeInDescription, other.IncludeActivityCodeInDescription)
                           && EqualityComparer<bool>.Default.Equals(InstantDataValidation, other.InstantDataValidation)
                           && EqualityComparer<bool>.Default.Equals(RememberLastCasefileOnScreens, other.RememberLastCasefileOnScreens)
                           && EqualityComparer<bool>.Default.Equals(ShowHeatMapOnLogon, other.ShowHeatMapOnLogon)
                           && EqualityComparer<bool>.Default.Equals(ShowMoneyInAutoInvoicePopup, other.ShowMoneyInAutoInvoicePopup)
                           && EqualityComparer<bool>.Default.Equals(UseAssignedLawyerOnTimeSheet, other.UseAssignedLawyerOnTimeSheet)
                           ;
   }

   protected PreferencesJson(PreferencesJson original) : base(original)
   {
      ActiveWorkDays = original.ActiveWorkDays;
      AllowLiveChat = original.AllowLiveChat;
      WantInlinePDFReport = original.WantInlinePDFReport;
      AllowMultiTimer = original.AllowMultiTimer;
      AutoCompleteMaxHelpItems = original.AutoCompleteMaxHelpItems;
      AutoExpandActivityCodes = original.AutoExpandActivityCodes;
      AutoFillCasefileClient = original.AutoFillCasefileClient;
      AutoFillCasefileFromDescription = original.AutoFillCasefileFromDescription;
      AutoSpellCheckOnSave = original.AutoSpellCheckOnSave;
      DashboardOrder = original.DashboardOrder;
      DefaultContextMenu = original.DefaultContextMenu;
      IncludeActivityCodeInDescription = original.IncludeActivityCodeInDescription;
      InstantDataValidation = original.InstantDataValidation;
      RememberLastCasefileOnScreens = original.RememberLastCasefileOnScreens;
      ShowHeatMapOnLogon = original.ShowHeatMapOnLogon;
      ShowMoneyInAutoInvoicePopup = original.ShowMoneyInAutoInvoicePopup;
      UseAssignedLawyerOnTimeSheet = original.UseAssignedLawyerOnTimeSheet;
   }
}
file static class PreferencesJson_CSharp
{
   public const string At0 = "PreferencesJson";
   public const string At1 = " { ";
   public const string At2 = ", ";
   public const string At3 = nameof(PreferencesJson.ActiveWorkDays) + " = ";
   public const string At4 = nameof(PreferencesJson.AllowLiveChat) + " = ";
   public const string At5 = nameof(PreferencesJson.WantInlinePDFReport) + " = ";
   public const string At6 = nameof(PreferencesJson.AllowMultiTimer) + " = ";
   public const string At7 = nameof(PreferencesJson.AutoCompleteMaxHelpItems) + " = ";
   public const string At8 = nameof(PreferencesJson.AutoExpandActivityCodes) + " = ";
   public const string At9 = nameof(PreferencesJson.AutoFillCasefileClient) + " = ";
   public const string At10 = nameof(PreferencesJson.AutoFillCasefileFromDescription) + " = ";
   public const string At11 = nameof(PreferencesJson.AutoSpellCheckOnSave) + " = ";
   public const string At12 = nameof(PreferencesJson.DashboardOrder) + " = ";
   public const string At13 = nameof(PreferencesJson.DefaultContextMenu) + " = ";
   public const string At14 = nameof(PreferencesJson.IncludeActivityCodeInDescription) + " = ";
   public const string At15 = nameof(PreferencesJson.InstantDataValidation) + " = ";
   public const string At16 = nameof(PreferencesJson.RememberLastCasefileOnScreens) + " = ";
   public const string At17 = nameof(PreferencesJson.ShowHeatMapOnLogon) + " = ";
   public const string At18 = nameof(PreferencesJson.ShowMoneyInAutoInvoicePopup) + " = ";
   public const string At19 = nameof(PreferencesJson.UseAssignedLawyerOnTimeSheet) + " = ";
}
