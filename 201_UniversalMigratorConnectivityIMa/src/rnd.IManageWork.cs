/*
 * Declares a document file summary record: a ProfileSummaryJson with no extra data, whose own
 * members only give it a distinct EqualityContract and the "iManageWorkDocuments" label in
 * ToString. Printing, hashing and equality otherwise defer to the base.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.IManageWork
{
/// <inheritdoc/>
public record DocumentFileSummaryJson : ProfileSummaryJson {
   /// <exclude/>
   protected override System.Type EqualityContract => typeof(DocumentFileSummaryJson);

   /// <exclude/>
   public override string ToString()
   {
      System.Text.StringBuilder builder_1 = new System.Text.StringBuilder();
      builder_1.Append("iManageWorkDocuments { ");
      builder_1.Append("Url");
      // The base PrintMembers decides whether anything was written, and so whether a space comes
      // before the closing brace.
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
      return base.PrintMembers(builder);
   }

   /// <exclude/>
   public override int GetHashCode()
   {
      return base.GetHashCode();
   }

   /// <exclude/>
   public virtual bool Equals(DocumentFileSummaryJson other)
   {
      return ReferenceEquals(this, other) ||
         base.Equals(other);
   }

   /// <exclude/>
   protected DocumentFileSummaryJson(DocumentFileSummaryJson original) :
      base(original)
   {
   }
   
   /// <exclude/>
   public DocumentFileSummaryJson() :
      base()
   {
   }
}
}
