/*
 * Saves PST items and attachments to temporary files, reads creator and modifier data with
 * empty-string fallbacks, and stamps frames with source and original metadata. The context-taking
 * WithMeta overloads set View_Url first and then add what their input provides.
 */
using System.IO;
using Independentsoft.Pst;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Pst.Agents;

internal static class PstExtensions
{
	/// <summary>
	/// There is no await, so the save runs synchronously before the task is returned. overwrite:
	/// true lets it replace whatever is already at the temporary path.
	/// </summary>
	public static async Task<TemporaryFile> ToTempoaryFileAsync(this Item This)
	{
		var OutputFile = TemporaryFile.Create();
		This.Save(OutputFile.FullPath, overwrite: true);
		return OutputFile;
	}

	public static async Task<TemporaryFile> ToTempoaryFileAsync(this Attachment This)
	{
		var OutputFile = TemporaryFile.Create();
		This.Save(OutputFile.FullPath, overwrite: true);
		return OutputFile;
	}

	/// <summary>
	/// Null names become "", so PolymorphicIds.FromUser never gets null from these helpers.
	/// </summary>
	public static string GetCreated_By(this Item Input) => Input.CreatorName ?? "";
	public static string GetUpdated_By(this Item Input) => Input.LastModifierName ?? "";
	public static DateTime GetCreated_At(this Item Input) => Input.CreationTime;
	public static DateTime GetUpdated_At(this Item Input) => Input.LastModificationTime;
	public static DateTime GetCreated_At(this Attachment Input) => Input.CreationTime;
	public static DateTime GetUpdated_At(this Attachment Input) => Input.LastModificationTime;

	/// <summary>
	/// Sets only View_Url, from the joined folder path. The other context overloads build on this.
	/// </summary>
	public static Frame<TPacket> WithMeta<TPacket>(this Frame<TPacket> This, PstAgentContext Context)
		where TPacket : Packet, new()
	{
		This.Source.View_Url = Context.FolderPath.JoinPath();
		return This;
	}

	/// <summary>
	/// A folder gives nothing beyond the context's View_Url.
	/// </summary>
	public static Frame<TPacket> WithMeta<TPacket>(this Frame<TPacket> This, PstAgentContext Context, Folder Input)
		where TPacket : Packet, new()
	{
		This.WithMeta(Context);
		Input.Ignore();
		return This;
	}

	public static Frame<TPacket> WithMeta<TPacket>(this Frame<TPacket> This, PstAgentContext Context, Item Input)
		where TPacket : Packet, new()
	{
		This.WithMeta(Context);
		var CreatedAt = Input.GetCreated_At();
		var CreatedBy = Input.GetCreated_By();
		var UpdatedAt = Input.GetUpdated_At();
		var UpdatedBy = Input.GetUpdated_By();
		This.Original.Created.At = CreatedAt;
		This.Original.Created.By = PolymorphicIds.FromUser(CreatedBy);
		This.Original.Updated.At = UpdatedAt;
		This.Original.Updated.By = PolymorphicIds.FromUser(UpdatedBy);
		return This;
	}

	/// <summary>
	/// Times come from the attachment but user names come from Doc. View_Url is not set here.
	/// </summary>
	public static Frame<TPacket> WithMeta<TPacket>(this Frame<TPacket> This, Attachment Input, Document Doc)
		where TPacket : Packet, new()
	{
		var CreatedAt = Input.GetCreated_At();
		var CreatedBy = Doc.GetCreated_By();
		var UpdatedAt = Input.GetUpdated_At();
		var UpdatedBy = Doc.GetUpdated_By();
		This.Original.Created.At = CreatedAt;
		This.Original.Created.By = PolymorphicIds.FromUser(CreatedBy);
		This.Original.Updated.At = UpdatedAt;
		This.Original.Updated.By = PolymorphicIds.FromUser(UpdatedBy);
		return This;
	}

	/// <summary>
	/// A contact whose given, middle and surname are all blank counts as a company.
	/// </summary>
	public static bool IsCompany(this Contact This) => This.GivenName.IsBlank() && This.MiddleName.IsBlank() && This.Surname.IsBlank();
}
