/*
 * Copies creation and update timestamps, and for Intuit entities the users who made them, from
 * QuickBooks source objects onto a frame's Original record, returning the same frame for chaining.
 * The JsonBase and IntuitEntity overloads pull out their metadata and delegate to the MetaJson and
 * ModificationMetaData overloads, which leave the frame unchanged when that metadata is null.
 */
using Intuit.Ipp.Data;
using UniversalMigrator.Connectivity.Quickbooks;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Quickbooks.Agents
{
  internal static class AgentHelpers
  {
    public static Frame<TPacket> WithMeta<TPacket>(this Frame<TPacket> This, JsonBase MetaDataSource)
      where TPacket : Packet, new() =>
      This.WithMeta(MetaDataSource?.Meta);

    public static Frame<TPacket> WithMeta<TPacket>(this Frame<TPacket> This, MetaJson MetaData)
      where TPacket : Packet, new() 
    {
      if (MetaData != null)
      {
        // Only the At timestamps are set here; the By values on the frame are left as they were.
        This.Original.Created.At = MetaData.Created_At;
        This.Original.Updated.At = MetaData.Updated_At;
      }
      return This;
    }

    public static Frame<TPacket> WithMeta<TPacket>(this Frame<TPacket> This, IntuitEntity MetaDataSource)
      where TPacket : Packet, new() =>
      This.WithMeta(MetaDataSource?.MetaData);

    public static Frame<TPacket> WithMeta<TPacket>(this Frame<TPacket> This, ModificationMetaData MetaData)
      where TPacket : Packet, new()
    {
      if (MetaData != null)
      {
        // Each time is copied only when its Specified flag is set; otherwise null is stored rather
        // than the unset time value.
        This.Original.Created.At = MetaData.CreateTimeSpecified ? MetaData.CreateTime : null;
        // A missing creator reference is passed to FromUser as an empty string rather than null.
        This.Original.Created.By = PolymorphicIds.FromUser(MetaData.CreatedByRef?.Value ?? "");

        This.Original.Updated.At = MetaData.LastUpdatedTimeSpecified ? MetaData.LastUpdatedTime : null;
        This.Original.Updated.By = PolymorphicIds.FromUser(MetaData.LastModifiedByRef?.Value ?? "");
      }
      return This;
    }
  }
}
