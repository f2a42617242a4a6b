/*
 * Resolves a virtual path such as "S1:\a.doc" by replacing the first matching server's
 * id-colon-backslash prefix with its location: location "D:\store\" gives "D:\store\a.doc".
 */
using System.Collections.Generic;

namespace UniversalMigrator.Extract.IManage.Legacy;

internal static class DocumentServerExtensions
{
    public static string AbsolutePath(this IEnumerable<DocumentServer> This,
                                 string VirtualPath)
    {
        // If no server matches, the path is returned unchanged.
        string result = VirtualPath;

        foreach (DocumentServer server in This)
        {
            string prefix = server.Id + ":\\";
            string root = server.Location ?? string.Empty;

            if (VirtualPath.AsText()
                          .StartsWith(prefix))
            {
                result = root + result.Substring(prefix.Length);
                break;
            }
        }

        return result;
    }
}
