/*
 * Holds a session's numeric customer id and string user id as an immutable record on top of
 * JsonRecord, with the record members written out by hand. Both values are set once, either
 * through the init accessors or by the protected copy constructor. Equality, hashing and text
 * output each fold in the base record's result before these two fields.
 */
using System.Text.Json;
using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.IManageWork
{
public record SessionJson : System.Text.Json.JsonRecord {
   /// <exclude/>
   private readonly long _Customer_Id;

   /// <exclude/>
   private readonly string _User_Id;

   /// <exclude/>
   protected override System.Type EqualityContract => typeof(SessionJson);

   /// <exclude/>
   public long Customer_Id {
      get {
         return _Customer_Id;
      } init {
         _Customer_Id = value;
      }
   }

   /// <exclude/>
   public string User_Id {
      get {
         return _User_Id;
      } init {
         _User_Id = value;
      }
   }
   
   /// <exclude/>
   public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
   {
      var builder_1 = base.GetDebuggerDisplayBuilder(Builder);
      // User_Id goes to the data part of the debugger display, and Customer_Id goes to the postfix
      // together with the condition text "Customer_Id != 0".
      return builder_1.Data.Add(User_Id).Postfix.AddExpression(Customer_Id, "Customer_Id != 0");
  }

   /// <exclude/>
   public override string ToString()
   {
      System.Text.StringBuilder Builder = new System.Text.StringBuilder();
      Builder.Append("iManageWork { ");
      Builder.Append("Url");
      // PrintMembers here always returns true, so a space always comes before the closing brace;
      // for Customer_Id 5 and User_Id "a", with nothing written by the base, the result is
      // "iManageWork { UrlCustomer_Id = 5, User_Id = a }".
      if (this.PrintMembers(Builder))
      {
         Builder.Append(' ');
      }

      Builder.Append('}');
      return Builder.ToString();
  }

   /// <exclude/>
   protected override bool PrintMembers(System.Text.StringBuilder builder)
   {
      if (base.PrintMembers(builder))
      {
         builder.Append(", ");
      }

      builder.Append("Customer_Id = ");
      builder.Append(this._Customer_Id.ToString());
      builder.Append(", User_Id = ");
      builder.Append(this._User_Id);
      return true;
   }

   /// <exclude/>
   public override int GetHashCode()
   {
      // Each step multiplies the running hash by -1521134295 and adds the next field's hash, so
      // field order changes the result; a null User_Id adds 0.
      return (base.GetHashCode() * -1521134295 + System.Collections.Generic.EqualityComparer<long>.Default.GetHashCode(_Customer_Id)) * -1521134295 +
         System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(_User_Id);
  }

   /// <exclude/>
   public virtual bool Equals(SessionJson other)
   {
      return ReferenceEquals(this, other) ||
         (base.Equals(other) &&
         System.Collections.Generic.EqualityComparer<long>.Default.Equals(_Customer_Id, other._Customer_Id) &&
         System.Collections.Generic.EqualityComparer<string>.Default.Equals(_User_Id, other._User_Id));
   }

   /// <exclude/>
   protected SessionJson(SessionJson original) :
      base(original)
   {
      // Used by with-expressions: the base copies its own state first, then both init-only fields
      // are copied here.
      _Customer_Id = original._Customer_Id;
      _User_Id = original._User_Id;
   }
   
   /// <exclude/>
   public SessionJson() :
      base()
   {
   }
}
}
