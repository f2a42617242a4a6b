/*
 * Lists the kinds of entity that an extracted item can be classified as, including Ignore.
 */
namespace UniversalMigrator.Extract.Folder.Easy.Wpf
{
    using Framework;
    using PostSharp.Patterns.Model;
    using PostSharp.Serialization;
    
    
    public enum EntityType
    {
        Ignore, Folder, Document, Client, ClientMatter, Matter, PracticeArea, User, DocumentCategory
    }
}
