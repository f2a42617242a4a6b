/*
 * Maps a State element whose Alias attribute and text content become Alias and Name; for example,
 * <State Alias="A">Some name</State> gives Alias "A" and Name "Some name". Name is also added to
 * the debugger display built by the DisplayRecord base. Printing, hashing and equality cover the
 * base, then Alias, then Name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Serialization;
using System.Xml.Serialization;
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.MatterTypes;

[XmlRoot(ElementName = "State")]
public record State : DisplayRecord, IEquatable<State>
{
   private readonly string alias;
   private readonly string name;
   [XmlAttribute(AttributeName = "Alias")]
   public string Alias
   {
      get => alias;
      init => alias = value;
   }
   [XmlText]
   public string Name
   {
      get => name;
      init => name = value;
   }
   /// <summary>
   /// The base fills the builder first, and Name is then added to its Data as is, even when null.
   /// </summary>
   public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);

   public override String ToString()
   {
      StringBuilder builder = new StringBuilder();
      builder.Append("State");
      builder.Append(" { ");
      if (PrintMembers(builder))
      {
         builder.Append(' ');
      }
      builder.Append('}');
      return builder.ToString();
   }
   /// <summary>
   /// Alias is written before Name, and a null value appends nothing after " = ".
   /// </summary>
   protected override Boolean PrintMembers(StringBuilder builder)
   {
      if (base.PrintMembers(builder))
      {
         builder.Append(", ");
      }
      builder.Append("Alias");
      builder.Append(" = ");
      builder.Append(Alias);
      builder.Append(", ");
      builder.Append("Name");
      builder.Append(" = ");
      builder.Append(Name);
      return true;
   }
   public override Int32 GetHashCode()
   {
      // The alias hash is folded before the name hash, so swapping the two values gives a
      // different hash.
      return (base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(alias)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(name);
   }
   public virtual Boolean Equals(State? other)
   {
      return (Object)this == other || (base.Equals(other) && EqualityComparer<string>.Default.Equals(alias, other.alias) && EqualityComparer<string>.Default.Equals(name, other.name));
   }
}
