using System;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.BelriNix.Agents;

internal static partial class AgentExtensions
{
    /// <summary>
    /// The record's link key selects its cross-links. Only links whose related object is a Blob are
    /// kept, and links whose blob is not in the cache are dropped, so the result can be shorter
    /// than the link list. Order follows the link order.
    /// </summary>
    public static List<Legacy.Blob> GetBlobs(this Legacy.IGetLink This, XLinkCache_ByItem XLinks, BlobCache Blobs)
    {
        var key = This.GetLink();

        return XLinks.ByIds[key]
            .Where(x => x.RelatedTo.Type == Legacy.ObjectType.Blob)
            .ToList()
            .Select(x =>
            {
                var y = Blobs.ById.TryGetValue(x.RelatedTo.Id);

                return new { XL = x, V = y };
            })
            .Select(x=>x.V)
            .WhereIsNotNull()
            .ToList();
    }

    /// <summary>
    /// With no matching site, the install path falls back to C:\. Example: install path D:\Site and
    /// content file a.pdf join into D:\Site, Files, a folder named from the creation year and
    /// month, then a.pdf.
    /// </summary>
    public static string GetFullPath(this Legacy.Blob This, DocumentSiteCache_BySiteId Sites)
    {
        var syte = Sites.ByIds.TryGetValue(This.DocumentSiteId)?.FirstOrDefault()?.InstallPath ?? @"C:\";

        return new[]
        {
            syte,
            "Files",
            $"{This.Created_At:yyyy-MM}",
            This.ContentFile,
        }.JoinPath();
    }

    public static Frame<DocumentFilePacket> ToDocument (this Legacy.Blob This, string DocId, string ParentId, string ParentType, Action<DocumentFilePacket>? Customize = null)
    {
        var (name, ext) = GetNameExt(This);

        var frame = new Frame<DocumentFilePacket>
        {
            Original =
            {
                Id = DocId,
                File =
                {
                    Name = name,
                    Extension = ext,
                },
                Parent = PolymorphicIds.From(ParentId, ParentType),
                Created =
                {
                    At=This.Created_At,
                    By = PolymorphicIds.FromUser(This.Created_By),
                },
                Updated=
                {
                    At = This.Updated_At,
                    By = PolymorphicIds.FromUser(This.Updated_By),
                },
            },
        };

        // Customize runs after the defaults are set, so it can override any of them before Create.
        Customize?.Invoke(frame.Original);

        return frame.Create();
    }

    public static Frame<DocumentFileVersionPacket> ToVersion(this Legacy.Blob This, string DocId, DocumentSiteCache_BySiteId Sites, Action<DocumentFileVersionPacket>? Customize = null)
    {
        var frame = new Frame<DocumentFileVersionPacket>
        {
            Original =
            {
                Id = DocId,
                Content=
                {
                    FromPath=GetFullPath(This,Sites),
                },

                DocumentFile =
                {
                    Id = DocId,
                },

                Created =
                {
                    At=This.Created_At,
                    By = PolymorphicIds.FromUser(This.Created_By),
                },
                Updated=
                {
                    At = This.Updated_At,
                    By = PolymorphicIds.FromUser(This.Updated_By),
                },
            },
        };

        Customize?.Invoke(frame.Original);

        return frame.Create();
    }
}
