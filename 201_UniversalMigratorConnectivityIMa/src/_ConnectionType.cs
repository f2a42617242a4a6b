/*
 * Declares a workspace summary record that adds no data to ProfileSummaryJson and differs only in
 * its EqualityContract and the "iManageWorkspaces" label of its text form. Alongside it is a
 * helper that reduces a document id string through SplitDot and Coalesce.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.IManageWork
{/// <inheritdoc/>
public record WorkspaceSummaryJson : ProfileSummaryJson {
   /// <exclude/>
   protected override System.Type EqualityContract => typeof(WorkspaceSummaryJson);

   /// <exclude/>
   public override string ToString()
   {
      System.Text.StringBuilder builder_1 = new System.Text.StringBuilder();
      builder_1.Append("iManageWorkspaces { ");
      builder_1.Append("Url");
      if (this.PrintMembers(builder_1))
      {
         builder_1.Append(' ');
      }

      builder_1.Append('}');
      return builder_1.ToString();
   }

   /// <exclude/>
   protected override bool PrintMembers(System.Text.StringBuilder builder)
   {
      // There are no members of its own, so the output is exactly what the base record prints.
      return base.PrintMembers(builder);
   }

   /// <exclude/>
   public override int GetHashCode()
   {
      return base.GetHashCode();
   }

   /// <exclude/>
   public virtual bool Equals(WorkspaceSummaryJson other)
   {
      return ReferenceEquals(this, other) ||
         base.Equals(other);
   }

   /// <exclude/>
   protected WorkspaceSummaryJson(WorkspaceSummaryJson original) :
      base(original)
   {
   }
   
   /// <exclude/>
   public WorkspaceSummaryJson() :
      base()
   {
   }
}
public static class DocumentIds {
   /// <exclude/>
   public static string WithoutVersion(string Input) {
   // A null id returns null without splitting; otherwise the SplitDot pieces, with empty ones
   // removed, are passed to Coalesce.
   return Input != null
      ? System.StringExtensions.Coalesce(System.StringExtensions_Split.SplitDot(Input, System.StringSplitOptions.RemoveEmptyEntries))
      : null;
   }
}
}
