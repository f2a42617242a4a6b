/*
 * Resolves the folder that bounds a document-content scope. Starting from the root, it follows
 * each non-empty path segment by finding a child folder whose name equals that segment. A segment
 * with no match leaves the result null and skips the later segments. With no default client the
 * value is also null, despite the non-null return type.
 */
using Box.Sdk.Gen.Schemas;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Box;

namespace UniversalMigrator.Common.Box.Agents {

	public class DocumentTreeScope : AsyncValue<FolderMini> {

		public required ApiClientInfoResults ApiClients { init; protected get; }
		public required Include_DocumentContent_ScopePath Scope { init; protected get; }

		protected override async Task<FolderMini> GetValueAsync() {

			FolderMini? ret = default;

			if (ApiClients.DefaultClient is { } ApiClient) {

				FolderMini? ParentFolder = await FolderEndpoint.GetRootAsync(ApiClient.BoxClient.Folders);

				if (this.Scope.IsEnabled()) {
					string[] path = this.Scope.Value.SplitPath(StringSplitOptions.RemoveEmptyEntries);
					foreach (var item in path) {
						if (ParentFolder is { }) {
							ParentFolder = await
							ItemEndpoint.GetChildrenQuery(ApiClient.BoxClient.Folders, ParentFolder.Id)
							.OfType<FolderMini>()
							.Where(
							(x) => {
								return x.Name.AsText().Equals(item);
							})
							.FirstOrDefaultAsync()
							;
						}
					}

				}

				ret = ParentFolder;

			}

			return ret!;

		}
	}

}
