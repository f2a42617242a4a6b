/*
 * Holds the six text parts of a title: client, client prefix, client suffix, other party, other
 * prefix and other suffix, each read from its own child element. The parts are set only at
 * initialization and are never combined into one string here. ToString, PrintMembers, GetHashCode
 * and Equals all list the six in the same order after the base, so adding a part means updating
 * all four.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Serialization;
using System.Xml.Serialization;
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.MatterTypes;

[XmlRoot(ElementName = "Title")]
public record Title : DisplayRecord, IEquatable<Title>
{
   private readonly string client;
   private readonly string clientPrefix;
   private readonly string clientSuffix;
   /// <summary>
   /// The backing field otherParty feeds the property Other, which is read from the &lt;Other&gt;
   /// element. Hashing and equality use this field.
   /// </summary>
   private readonly string otherParty;
   private readonly string otherPrefix;
   private readonly string otherSuffix;
   [XmlElement(ElementName = "Client")]
   public string Client
   {
      get => client;
      init => client = value;
   }
   [XmlElement(ElementName = "ClientPrefix")]
   public string ClientPrefix
   {
      get => clientPrefix;
      init => clientPrefix = value;
   }
   [XmlElement(ElementName = "ClientSuffix")]
   public string ClientSuffix
   {
      get => clientSuffix;
      init => clientSuffix = value;
   }
   [XmlElement(ElementName = "Other")]
   public string Other
   {
      get => otherParty;
      init => otherParty = value;
   }
   [XmlElement(ElementName = "OtherPrefix")]
   public string OtherPrefix
   {
      get => otherPrefix;
      init => otherPrefix = value;
   }
   [XmlElement(ElementName = "OtherSuffix")]
   public string OtherSuffix
   {
      get => otherSuffix;
      init => otherSuffix = value;
   }

   public override String ToString()
   {
      StringBuilder builder = new StringBuilder();
      builder.Append("Title");
      builder.Append(" { ");
      if (PrintMembers(builder))
      {
         builder.Append(' ');
      }
      builder.Append('}');
      return builder.ToString();
   }
   /// <summary>
   /// With Client "X" and every other part null, this writes "Client = X, ClientPrefix = ,
   /// ClientSuffix = , Other = , OtherPrefix = , OtherSuffix = " after any base output.
   /// </summary>
   protected override Boolean PrintMembers(StringBuilder builder)
   {
      if (base.PrintMembers(builder))
      {
         builder.Append(", ");
      }
      builder.Append("Client");
      builder.Append(" = ");
      builder.Append(Client);
      builder.Append(", ");
      builder.Append("ClientPrefix");
      builder.Append(" = ");
      builder.Append(ClientPrefix);
      builder.Append(", ");
      builder.Append("ClientSuffix");
      builder.Append(" = ");
      builder.Append(ClientSuffix);
      builder.Append(", ");
      builder.Append("Other");
      builder.Append(" = ");
      builder.Append(Other);
      builder.Append(", ");
      builder.Append("OtherPrefix");
      builder.Append(" = ");
      builder.Append(OtherPrefix);
      builder.Append(", ");
      builder.Append("OtherSuffix");
      builder.Append(" = ");
      builder.Append(OtherSuffix);
      return true;
   }
   public override Int32 GetHashCode()
   {
      // With k = -1521134295, base hash h and field hashes a to f, the result is
      // (((((h*k+a)*k+b)*k+c)*k+d)*k+e)*k+f, wrapping on overflow. Swapping the client and
      // other-party values therefore changes the hash.
      return (((((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(client)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(clientPrefix)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(clientSuffix)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(otherParty)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(otherPrefix)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(otherSuffix);
   }
   public virtual Boolean Equals(Title? other)
   {
      // The reference check comes first, then the base, then the six strings in field order with
      // ordinal comparison. The first mismatch ends the check.
      return (Object)this == other || (base.Equals(other) && EqualityComparer<string>.Default.Equals(client, other.client) && EqualityComparer<string>.Default.Equals(clientPrefix, other.clientPrefix) && EqualityComparer<string>.Default.Equals(clientSuffix, other.clientSuffix) && EqualityComparer<string>.Default.Equals(otherParty, other.otherParty) && EqualityComparer<string>.Default.Equals(otherPrefix, other.otherPrefix) && EqualityComparer<string>.Default.Equals(otherSuffix, other.otherSuffix));
   }
}
