/*
 * Checks that the easy folder form, once each folder level is given an entity type, compiles into
 * a tree extractor whose per-level actions turn a folder path into packets. Each test fills the
 * form, compiles it, and invokes one level's actions with a context for a child folder. When two
 * levels are chained, the second level's context is built from the first level's NewContext.
 */
using UniversalMigrator.Extract.Folder;
using UniversalMigrator.Extract.Folder.Easy.Wpf;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Tests.Extract.Folder.Easy.Wpf;

/// <summary>
/// The easy folder form: what each folder level stands for, compiled into the engine's tree extractor.
/// </summary>
public class ModelCompilerTests
{
	[Fact]
	public void ClientThenFolderLevels_MakeTheContact_AndItsFolderByName()
	{
		var Form = new PathExtractorModel();
		Form.Folder1.Type = EntityType.Client;
		Form.Folder2.Type = EntityType.Folder;

		var Tree = Form.Compile();

		// Folders is indexed by level, so index 1 is the Client level. The folder /root/Smith
		// yields one contact whose id is the full path and whose name and reference code are the
		// folder's own name.
		var Client = Tree.Folders[1].InvokeActions(PathExtractorContexts.Empty.ForChild("/root", "/root/Smith", true), null);
		var Contact = Assert.IsType<Frame<ContactPacket>>(Assert.Single(Client.Frames));
		Assert.Equal(("/root/Smith", "Smith", "Smith"), (Contact.Original.Id, Contact.Original.FullName, Contact.Original.ReferenceCode));

		// Building on Client.NewContext makes the relative path start below the client folder, so
		// only "Letters" remains in it.
		var Letters = Tree.Folders[2].InvokeActions(Client.NewContext.ForChild("/root", "/root/Smith/Letters", true), null);
		var Folder = Assert.IsType<Frame<DocumentFolderPacket>>(Assert.Single(Letters.Frames));
		Assert.Equal(["Letters"], Letters.NewContext.RelativePath);
		Assert.Equal("/root/Smith/Letters", Folder.Original.Id);
	}

	[Fact]
	public void CodeTheParserCannotRead_FallsBackToTheFullPath()
	{
		var Form = new PathExtractorModel();
		Form.Folder1.Type = EntityType.Client;
		// The client-matter-dash option expects a "client-matter" name, which "Smith" is not.
		Form.Folder1.Extractor_Code.Option_Is_ClientMatter_Dash_Client = true;

		var Client = Form.Compile().Folders[1].InvokeActions(PathExtractorContexts.Empty.ForChild("/root", "/root/Smith", true), null);
		Assert.Equal("/root/Smith", Assert.IsType<Frame<ContactPacket>>(Assert.Single(Client.Frames)).Original.ReferenceCode);
	}
}
