using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PeldaRix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PeldaRix.Agents;

internal partial class DocumentEmailAgent
{
	/// <summary>
	/// One document per e-mail, filed under the first matter the e-mail is related to, and its
	/// latest version whose content is the stored message file: under the configured e-mail root,
	/// else the e-mail location preference, then the e-mail's folder and file name.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(Email Input, QueryExtractorInputContext InputContext)
	{
		await Task.CompletedTask;

		var Id = Frame.PrefixId("DocumentEmail", $"{Input.Id}");
		var MatterId = RelatedMatters.ByIds[Input.Id].Select(x => $"{x.MatterId}").FirstOrDefault();

		// The subject names the document; without one, the stored file's name does.
		var FileDedup = FileNames.DeduplicateExtension(
			new[] { Input.Subject, Input.FileName }.WhereIsNotBlank().Select(x => x.TrimSafe()).FirstOrDefault(),
			Path.GetExtension(Input.FileName ?? string.Empty));

		var CreatedLocal = Input.Created_At_Local.WithTimeZone(TargetTimeZone.Value);
		var UpdatedLocal = Input.Updated_At_Local.WithTimeZone(TargetTimeZone.Value);

		if (Include_DocumentFile.IsEnabled())
			yield return new Frame<DocumentFilePacket>
			{
				Original =
				{
					Id = Id,
					ReferenceCode = $"{Input.Id}",
					File = { Name = FileDedup.Name, Extension = FileDedup.Extension },
					Parent = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
					Created = { At = CreatedLocal, By = PolymorphicIds.FromUser(Input.Created_By_UserId), },
					Updated = { At = UpdatedLocal, By = PolymorphicIds.FromUser(Input.Updated_By_UserId), },
				},
			}.Create();

		if (Include_DocumentFileVersion_Latest.IsEnabled())
		{
			var RootPath = new[] { Include_EmailContent_RootPath.JoinPath(), Preferences.DocumentEmailLocation }
				.WhereIsNotBlank()
				.FirstOrDefault();

			yield return new Frame<DocumentFileVersionPacket>
			{
				Original =
				{
					Id = Id,
					Content = { FromPath = new[] { RootPath, Input.Folder, Input.FileName }.WhereIsNotBlank().JoinPath() },
					File = { Name = FileDedup.Name, Extension = FileDedup.Extension },
					DocumentFile = { Id = Id },
					Created = { At = CreatedLocal, By = PolymorphicIds.FromUser(Input.Created_By_UserId), },
					Updated = { At = UpdatedLocal, By = PolymorphicIds.FromUser(Input.Updated_By_UserId), },
				},
			}.Create();
		}
	}
}
