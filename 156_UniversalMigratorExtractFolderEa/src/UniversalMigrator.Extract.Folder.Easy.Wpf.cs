/*
 * Turns the settings for extracting entities from a folder tree into runnable extractor objects,
 * and supplies the fixed choice list for each field. The EntityType extension methods map each
 * entity kind to the string fields that its Id, Name, Code and ExtraContent values are written to.
 * ModelCompiler uses those maps to turn each entity's field extractor settings into SetField
 * actions. A path model compiles folder by folder into a TreeExtractor keyed by folder id, and id
 * 0 is always bound to the root extractor. Each folder's actions run in a fixed order: field
 * setters, path append, creator, then post-creation steps.
 */
namespace UniversalMigrator.Extract.Folder.Easy.Wpf;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Data;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Framework;
using PostSharp.Patterns.Model;
/// <summary>
/// Maps each entity kind to the string fields a value is written to. The shown kinds return one
/// field each, except ClientMatter, which returns its contact field followed by its matter field.
/// Any unlisted kind, such as Ignore, returns an empty array.
/// </summary>
public
static class EntityTypeExtensions
{
/// <summary>
/// A ClientMatter entity lists two fields, so one extracted value is written to both Contact_Id and
/// Matter_Id. Kinds with no entry get an empty array, so no field setter is built for them.
/// </summary>
[PureAttribute()]public
static StringFieldName[] IdField
(this EntityType This) =>
This switch
{
EntityType.User => [StringFieldName.User_Id,],
EntityType.Client => [StringFieldName.Contact_Id,],
EntityType.ClientMatter => [StringFieldName.Contact_Id, StringFieldName.Matter_Id,],
EntityType.DocumentCategory => [StringFieldName.DocumentCategory_Id,],
EntityType.Matter => [StringFieldName.Matter_Id,],
EntityType.PracticeArea => [StringFieldName.PracticeArea_Id,],
EntityType.Document => [StringFieldName.Document_Id,],
EntityType.Folder => [StringFieldName.Folder_Id,],
_ => Array.Empty<StringFieldName>(),
}
;
/// <summary>
/// Folder and Document have no name entry and return an empty array. Their readable names are
/// written through CodeField instead.
/// </summary>
[PureAttribute()]public
static StringFieldName[] NameField
(this EntityType This) =>
This switch
{
EntityType.User => [StringFieldName.User_Name,],
EntityType.Client => [StringFieldName.Contact_Name,],
EntityType.ClientMatter => [StringFieldName.Contact_Name, StringFieldName.Matter_Name,],
EntityType.DocumentCategory => [StringFieldName.DocumentCategory_Name,],
EntityType.Matter => [StringFieldName.Matter_Name,],
EntityType.PracticeArea => [StringFieldName.PracticeArea_Name,],
_ => Array.Empty<StringFieldName>(),
}
;
/// <summary>
/// For Folder and Document, the code extractor writes Folder_Name and Document_Name. Folder_Name is
/// the field GetPreCreationActions appends to the path, so for a folder the code extractor decides
/// the path segment.
/// </summary>
[PureAttribute()]public
static StringFieldName[] CodeField
(this EntityType This) =>
This switch
{
EntityType.User => [StringFieldName.User_Code,],
EntityType.Client => [StringFieldName.Contact_Code,],
EntityType.ClientMatter => [StringFieldName.Contact_Code, StringFieldName.Matter_Code,],
EntityType.DocumentCategory => [StringFieldName.DocumentCategory_Code,],
EntityType.Folder => [StringFieldName.Folder_Name,],
EntityType.Document => [StringFieldName.Document_Name,],
EntityType.Matter => [StringFieldName.Matter_Code,],
EntityType.PracticeArea => [StringFieldName.PracticeArea_Code,],
_ => Array.Empty<StringFieldName>(),
}
;
/// <summary>
/// Covers the same kinds as CodeField. ClientMatter writes the same extracted value to both its
/// contact and matter ExtraContent fields.
/// </summary>
[PureAttribute()]public
static StringFieldName[] ExtraContentField
(this EntityType This) =>
This switch
{
EntityType.User => [StringFieldName.User_ExtraContent,],
EntityType.Client => [StringFieldName.Contact_ExtraContent,],
EntityType.ClientMatter => [StringFieldName.Contact_ExtraContent, StringFieldName.Matter_ExtraContent,],
EntityType.DocumentCategory => [StringFieldName.DocumentCategory_ExtraContent,],
EntityType.Folder => [StringFieldName.Folder_ExtraContent,],
EntityType.Document => [StringFieldName.Document_ExtraContent,],
EntityType.Matter => [StringFieldName.Matter_ExtraContent,],
EntityType.PracticeArea => [StringFieldName.PracticeArea_ExtraContent,],
_ => Array.Empty<StringFieldName>(),
}
;
}
/// <summary>
/// Holds a user-edited pattern that starts as an empty string rather than null. The debugger
/// display shows it as a postfix after the base display.
/// </summary>
public
class MutableFieldExtratorModel : DisplayClass {
public override
DisplayBuilder GetDebuggerDisplayBuilder
(DisplayBuilder Builder) =>
base.GetDebuggerDisplayBuilder(Builder).Postfix.Add(@Pattern);
public
string Pattern{get;set;} = "";
}
/// <summary>
/// An entry in the fixed choice list. When IsHeader is true, the entry is a group heading that
/// introduces the entries after it in ReadOnlyFieldExtractorModels.All, not a selectable
/// extraction.
/// </summary>
public
class ReadOnlyFieldExtractorModel : DisplayClass {
/// <summary>
/// The one-argument form always builds a selectable, non-header entry.
/// </summary>
public
ReadOnlyFieldExtractorModel
(string Description) {
this.Description = Description;
IsHeader = false;
}
public
ReadOnlyFieldExtractorModel
(string Description,bool IsHeader) {
this.Description = Description;
this.IsHeader = IsHeader;
}
public
string Description{get;}
public
bool IsHeader{get;}
public override
DisplayBuilder GetDebuggerDisplayBuilder
(DisplayBuilder Builder) =>
base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Description).Type.Add(this.IsHeader);
}
/// <summary>
/// A catalogue of shared instances, so code can compare a selection against these properties by
/// reference. Six of the entries are headers: Default, the --- group, the space group, the two
/// client-matter groups and Advanced.
/// </summary>
public
static class ReadOnlyFieldExtractorModels {
public static
ReadOnlyFieldExtractorModel WholeName_Header{get;} = new("Default", true);
public static
ReadOnlyFieldExtractorModel Full_Hash{get;} = new("The SHA256 hash the current folder and the root folder's path");
public static
ReadOnlyFieldExtractorModel Path_Hash{get;} = new("The SHA256 hash the current folder's path");
public static
ReadOnlyFieldExtractorModel Path_Full{get;} = new("The current folder's full path");
public static
ReadOnlyFieldExtractorModel Path_Name{get;} = new("The name of the current folder");
public static
ReadOnlyFieldExtractorModel Random{get;} = new("A randomly-generated GUID");
public static
ReadOnlyFieldExtractorModel Dash3_Header{get;} = new("--- Deliminated", true);
public static
ReadOnlyFieldExtractorModel Dash3_Left{get;} = new("Split the current folder's name using '---' and use the value on the LEFT of the first ---");
public static
ReadOnlyFieldExtractorModel Dash3_Right{get;} = new("Split the current folder's name using '---' and use the value on the RIGHT of the first ---");
public static
ReadOnlyFieldExtractorModel Space_Header{get;} = new("Space Deliminated", true);
public static
ReadOnlyFieldExtractorModel Space_Left{get;} = new("Split the current folder's name using a Space and use the value on the LEFT of the fist Space");
public static
ReadOnlyFieldExtractorModel Space_Right{get;} = new("Split the current folder's name using a Space and use the value on the RIGHT of the first Space");
public static
ReadOnlyFieldExtractorModel ClientMatter_Dot_Header{get;} = new("XXX.###", true);
public static
ReadOnlyFieldExtractorModel ClientMatter_Dot_Whole{get;} = new("Find a pattern that looks like 'XXX.###' and use the whole pattern (ie. XXX.###)");
public static
ReadOnlyFieldExtractorModel ClientMatter_Dot_Client{get;} = new("Find a pattern that looks like 'XXX.###' and use the CLIENT NUMBER (ie. XXX)");
public static
ReadOnlyFieldExtractorModel ClientMatter_Dot_Matter{get;} = new("Find a pattern that looks like 'XXX.###' and use the MATTER NUMBER (ie. ###)");
public static
ReadOnlyFieldExtractorModel ClientMatter_Dash_Header{get;} = new("XXX-###", true);
public static
ReadOnlyFieldExtractorModel ClientMatter_Dash_Whole{get;} = new("Find a pattern that looks like 'XXX-###' and use the whole pattern (ie. XXX-###)");
public static
ReadOnlyFieldExtractorModel ClientMatter_Dash_Client{get;} = new("Find a pattern that looks like 'XXX-###' and use the CLIENT NUMBER (ie. XXX)");
public static
ReadOnlyFieldExtractorModel ClientMatter_Dash_Matter{get;} = new("Find a pattern that looks like 'XXX-###' and use the MATTER NUMBER (ie. ###)");
public static
ReadOnlyFieldExtractorModel None{get;} = new("Do Not Extract This Value");
public static
ReadOnlyFieldExtractorModel Advanced_Header{get;} = new("Advanced ...", true);
public static
ReadOnlyFieldExtractorModel Custom{get;} = new("Use a custom Regular Expression");
/// <summary>
/// Lists all 23 entries in display order, each header followed by its group. Static property
/// initializers run in textual order, so these lists must stay below the entries they reference, or
/// they would hold nulls.
/// </summary>
public static
ImmutableList<ReadOnlyFieldExtractorModel>All{get;} = ImmutableList.Create<ReadOnlyFieldExtractorModel>(WholeName_Header,Full_Hash,Path_Hash,Path_Full,Path_Name,Random,Dash3_Header,Dash3_Left,Dash3_Right,Space_Header,Space_Left,Space_Right,ClientMatter_Dot_Header,ClientMatter_Dot_Whole,ClientMatter_Dot_Client,ClientMatter_Dot_Matter,ClientMatter_Dash_Header,ClientMatter_Dash_Whole,ClientMatter_Dash_Client,ClientMatter_Dash_Matter,None,Advanced_Header,Custom);
/// <summary>
/// Holds the same sequence as All without None, so it has 22 entries.
/// </summary>
public static
ImmutableList<ReadOnlyFieldExtractorModel>AllValid{get;} = ImmutableList.Create<ReadOnlyFieldExtractorModel>(WholeName_Header,Full_Hash,Path_Hash,Path_Full,Path_Name,Random,Dash3_Header,Dash3_Left,Dash3_Right,Space_Header,Space_Left,Space_Right,ClientMatter_Dot_Header,ClientMatter_Dot_Whole,ClientMatter_Dot_Client,ClientMatter_Dot_Matter,ClientMatter_Dash_Header,ClientMatter_Dash_Whole,ClientMatter_Dash_Client,ClientMatter_Dash_Matter,Advanced_Header,Custom);
}
public
static class ModelCompiler {
/// <summary>
/// Each folder model is compiled on its own with the same logger. The results are gathered into an
/// immutable map that the TreeExtractor looks up by folder id.
/// </summary>
public
static TreeExtractor Compile
(this PathExtractorModel @Model,ILogger? @Logger = null) {
// Folders[0] is assigned after the loop, so a model folder with id 0 is replaced by the root
// extractor.
var Folders = new Dictionary<long, PathExtractor>();foreach (var (FolderId, FolderModel) in Model.Folders)
Folders[FolderId] = Compile(FolderModel,Logger);Folders[0] = PathExtractors.RootFolder;
return new TreeExtractor()
{
Folders = Folders.ToImmutableDictionary(),
DefaultFile = PathExtractors.DefaultFile,
DefaultFolder = PathExtractors.DefaultFolder,
};
}
/// <summary>
/// The returned extractor visits both files and folders. Its action list follows the order of the
/// spread below, which later steps depend on: field values must be set before AppendPath reads
/// Folder_Name and before a creator runs.
/// </summary>
public
static PathExtractor Compile
(this EntityExtractorModel @Model,ILogger? @Logger = null) {
// ToArray produces a fresh array that no other code holds, and that array is wrapped as the
// immutable action list.
List<ExtractorAction>ExtractorActions = [
..GetFieldSetterActions(Model,Logger),
..GetPreCreationActions(Model,Logger),
..GetCreatorActions(Model,Logger),
..GetPostCreationActions(Model,Logger),
];return new PathExtractor()
{
Traverse_Files = true,
Traverse_Folders = true,
Actions = ImmutableCollectionsMarshal.AsImmutableArray(ExtractorActions.ToArray()),
};
}
public
static List<ExtractorAction>GetFieldSetterActions
(this EntityExtractorModel @Model,ILogger? @Logger = null) {
// Each visible extractor adds one grouped action. For a ClientMatter with the Id extractor
// visible, that group holds two SetField actions, one for Contact_Id and one for Matter_Id, both
// fed by the same source.
List<ExtractorAction>Actions = [];var IdField = Model.Type.IdField();
var NameField = Model.Type.NameField();
var CodeField = Model.Type.CodeField();
// All four field lookups run even when an extractor is hidden. A hidden extractor adds no group,
// while a visible extractor whose kind has no fields adds an empty group.
var ExtraContentField = Model.Type.ExtraContentField();if(Model.Extractor_Id_Visible) Actions.Add([..Model.Extractor_Id.ToFieldSetter(IdField,Logger)]);
if(Model.Extractor_Name_Visible) Actions.Add([..Model.Extractor_Name.ToFieldSetter(NameField,Logger)]);
if(Model.Extractor_Code_Visible) Actions.Add([..Model.Extractor_Code.ToFieldSetter(CodeField,Logger)]);
if(Model.Extractor_ExtraContent_Visible) Actions.Add([..Model.Extractor_ExtraContent.ToFieldSetter(ExtraContentField,Logger)]);
return Actions;
}
public
static List<ExtractorAction>GetPreCreationActions
(this EntityExtractorModel @Model,ILogger? @Logger = null) {
// Only Folder entities add their name (Folder_Name) as a step of the relative path. It runs
// after the field setters and before the creator, following the order in Compile.
List<ExtractorAction>Actions = [];if (Model.Type == EntityType.Folder) Actions.Add(ExtractorActions.AppendPath(StringFieldName.Folder_Name));
return Actions;
}
/// <summary>
/// The chosen creator sequence becomes a single grouped action. When Type_Create_Enabled is false,
/// no creator action is added, so fields may be set but nothing is created.
/// </summary>
public
static List<ExtractorAction>GetCreatorActions
(this EntityExtractorModel @Model,ILogger? @Logger = null) {
List<ExtractorAction>Actions = [];
if (Model.Type_Create_Enabled) {
// Document has no case here and falls to the empty default, as does any unlisted kind. Ignore maps
// to its own CreateIgnore sequence.
IEnumerable<ExtractorAction>CreatorAction = Model.Type switch
{
EntityType.Ignore => ExtractorActions.CreateIgnore(),
EntityType.User => ExtractorActions.CreateUser(),
EntityType.Client => ExtractorActions.CreateContact(),
EntityType.ClientMatter => ExtractorActions.CreateClientMatter(),
EntityType.DocumentCategory => ExtractorActions.CreateDocumentCategory(),
EntityType.Folder => ExtractorActions.CreateDocumentFolder(),
EntityType.Matter => ExtractorActions.CreateMatter(),
EntityType.PracticeArea => ExtractorActions.CreatePracticeArea(),
_ => Array.Empty<ExtractorAction>(),
};
Actions.Add([..CreatorAction]);
}
return Actions;
}
/// <summary>
/// Always returns an empty list, so nothing follows the creator in the compiled order.
/// </summary>
public
static List<ExtractorAction>GetPostCreationActions
(this EntityExtractorModel @Model,ILogger? @Logger = null) =>
new List<ExtractorAction>();
/// <summary>
/// Builds one SetField action per target field, in the order the fields are given. If the extractor
/// is disabled, it returns an empty list whatever the fields are.
/// </summary>
public
static List<ExtractorAction>ToFieldSetter
(this EntityFieldExtractorModel @This,IEnumerable<StringFieldName>PotentialFields,ILogger? @Logger = null) {
List<ExtractorAction>Builder = [];foreach (var PotentialField in PotentialFields) {
if (This.Enabled) {
var Field = PotentialField;
// Path_Name is the fallback when GetValueSource throws. The error is logged only if a logger was
// passed, and a setter is still built. GetValueSource runs once per target field, so a failing
// ClientMatter extractor logs the error twice.
var Src = StringValueSources.Path_Name;try {
Src = This.GetValueSource()!;
} catch(Exception ExtractException) {
ExtractException.Ignore();
Logger?.Error(ExtractException);
}
// The first source in the list is the chosen one. With OnError_Path_Full set, Path_Full is added
// as a second source after it.
var Srcs = new List<StringValueSource>{Src};if (This.OnError_Path_Full) Srcs.Add(StringValueSources.Path_Full);
var Setter = ExtractorActions.SetField(Field,[..Srcs]);Builder.Add(Setter);
}
}
return Builder;
}
}
