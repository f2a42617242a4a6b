/*
 * A WPF view model for one node of an entity-extraction tree that holds the node's name, level,
 * child nodes, chosen entity type and four field extractors: name, reference code, id and extra
 * content. Derived properties work out whether creating the entity is forced by its type, left to
 * the user, or blocked because the id extractor is off. They also work out which extractors to
 * show, based on whether the type defines the matching field. When Type changes, a handler resets
 * the extractor options and enables all four extractors for the listed types.
 */
using UniversalMigrator;
using Framework;
using PostSharp.Extensions;
using PostSharp.Patterns.Model;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace UniversalMigrator.Extract.Folder.Easy.Wpf
{
	[NotifyPropertyChanged]
	public class EntityExtractorModel : DisplayClass
	{
		public EntityExtractorModel()
		{
			// Each extractor gets this model as its owner. Name and code start with the path-name
			// option, while id and extra content start with the full-path option.
			Extractor_Name = new EntityFieldExtractorModel(this)
			{
				Name = "Name",
				Enabled = true,
				Option_Is_Path_Name = true
			};
			Extractor_Code = new EntityFieldExtractorModel(this)
			{
				Name = "Reference Code",
				Enabled = true,
				Option_Is_Path_Name = true
			};
			Extractor_Id = new EntityFieldExtractorModel(this)
			{
				Name = "Id",
				Enabled = true,
				Option_Is_Path_Full = true
			};
			Extractor_ExtraContent = new EntityFieldExtractorModel(this)
			{
				Name = "Extra Content",
				Enabled = true,
				Option_Is_Path_Full = true
			};

			// The name extractor is selected first because its visibility is constant true.
			Extractor_Selected = Extractor_Name;

			// The handler is attached only when this instance implements
			// INotifyChildPropertyChanged. Without that, changing Type leaves the extractor
			// settings untouched.
			if(this is INotifyChildPropertyChanged notifier)
			{
				((INotifyPropertyChanged)notifier).PropertyChanged += This_PropertyChanged;
			}
		}

		#region BUSINESS LOGIC

		#region Identity

		public string Name
		{
			get; set;
		} = "";

		public long Level
		{
			get; set;
		}

		/// <summary>
		/// Child nodes of the same model type, which let the models form a tree.
		/// </summary>
		public ObservableCollection<EntityExtractorModel> Children { get; } = new ObservableCollection<EntityExtractorModel>();

		#region EntityType

		public ObservableCollection<EntityType> EntityTypes { get; } = new ObservableCollection<EntityType>();

		#endregion

		#region FieldExtractors

		/// <summary>
		/// A separate read-only extractor list that the constructor does not fill.
		/// </summary>
		public ObservableCollection<ReadOnlyFieldExtractorModel> FieldExtractors { get; } = new ObservableCollection<ReadOnlyFieldExtractorModel>();

		#endregion

		public EntityType Type
		{
			get; set;
		}

		#endregion

		#region ViewModel

		#region Create

		/// <summary>
		/// Folder is the only type whose creation the user cannot configure.
		/// </summary>
		public bool Type_Create_Enabled_UserConfigurable
		{
			get
			{
				if(Type == EntityType.Folder) return false;
				return true;
			}
		}

		public bool Type_Create_Enabled_UserConfigurable_RequiresId
		{
			get
			{
				if(Type == EntityType.Folder) return false;
				return true;
			}
		}

		/// <summary>
		/// This is true unless an id is required, in which case it mirrors Extractor_Id.Enabled.
		/// For example, with Type Matter and the id extractor disabled, it is false.
		/// </summary>
		public bool Type_Create_Enabled_UserConfigurable_RequirementsMet
		{
			get
			{
				var r = true;

				if(Type_Create_Enabled_UserConfigurable_RequiresId)
				{
					r = Extractor_Id.Enabled;
				}

				return r;
			}
		}

		/// <summary>
		/// A null result means the type does not force a value, which leaves the decision to the
		/// user settings.
		/// </summary>
		public bool? Type_Create_Enabled_Mandated
		{
			get
			{
				bool? r;

				switch(Type)
				{
					case EntityType.Ignore: r = false; break;
					case EntityType.Folder: r = true; break;
					default:
						r = null;
						break;
				}

				return r;
			}
		}

		/// <summary>
		/// Consulted only when creation is neither mandated nor blocked by unmet requirements.
		/// </summary>
		public bool Type_Create_Enabled_UserConfigurable_Value
		{
			get;
			set;
		} = true;

		/// <summary>
		/// The mandate takes precedence, then the requirements, then the user value. Ignore gives
		/// false and Folder gives true. Client with the id extractor off gives false even if the
		/// user value is true, and Client with it on returns the user value.
		/// </summary>
		public bool Type_Create_Enabled
		{
			get
			{
				if(Type_Create_Enabled_Mandated is bool mandated) return mandated;

				if(Type_Create_Enabled_UserConfigurable_RequirementsMet is false) return false;

				return Type_Create_Enabled_UserConfigurable_Value;
			}
		}

		#endregion

		#region Duplicates

		public bool Type_Create_Duplicates_Warn
		{
			get; set;
		} = true;

		#endregion

		#region Documents / Attachments

		public bool Documents_Include
		{
			get; set;
		} = true;
		public bool Folders_Include
		{
			get; set;
		} = true;

		#endregion

		#region Extractors

		/// <summary>
		/// Extra content visibility is not part of this check. Because name visibility is constant
		/// true, the first test already returns true.
		/// </summary>
		public bool Extractor_Visible
		{
			get
			{
				if(Extractor_Name_Visible) return true;
				if(Extractor_Code_Visible) return true;
				if(Extractor_Id_Visible) return true;
				return false;
			}
		}
		public bool Extractor_Name_Visible
		{
			get
			{
				return true;
			}
		}
		public bool Extractor_Code_Visible
		{
			get
			{
				// Visible only when the string from Type.CodeField() is non-empty. The id and
				// extra-content checks below follow the same rule with their own field calls.
				return Type.CodeField().Length > 0;
			}
		}
		public bool Extractor_Id_Visible
		{
			get
			{
				return Type.IdField().Length > 0;
			}
		}

		public bool Extractor_ExtraContent_Visible
		{
			get
			{
				return Type.ExtraContentField().Length > 0;
			}
		}

		[IgnoreValues(null)]
		public EntityFieldExtractorModel Extractor_Selected
		{
			get; set;
		}

		#region Extractor_Name

		public EntityFieldExtractorModel Extractor_Name
		{
			get;
		}

		#endregion

		#region Extractor_Code

		public EntityFieldExtractorModel Extractor_Code
		{
			get;
		}

		#endregion

		#region Extractor_Id

		public EntityFieldExtractorModel Extractor_Id
		{
			get;
		}

		#endregion

		#region Extractor_ExtraContent

		public EntityFieldExtractorModel Extractor_ExtraContent
		{
			get;
		}

		#endregion

		#endregion

		#endregion

		/// <summary>
		/// Runs only for changes to Type. For each listed type, the id extractor switches to the
		/// full-hash option, which replaces its constructor default of full path, and all four
		/// extractors are enabled. Types not listed here, such as Ignore, leave the extractors as
		/// they were.
		/// </summary>
		private void This_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if(e.PropertyName == nameof(Type))
			{
				if(Type == EntityType.User)
				{
					Extractor_Id.Option_Is_Full_Hash = true;
					Extractor_Name.Option_Is_Path_Name = true;
					Extractor_Code.Option_Is_Path_Name = true;
					Extractor_ExtraContent.Option_Is_Path_Full = true;

					Extractor_Id.Enabled = true;
					Extractor_Name.Enabled = true;
					Extractor_Code.Enabled = true;
					Extractor_ExtraContent.Enabled = true;
				}
				else if(Type == EntityType.Client)
				{
					Extractor_Id.Option_Is_Full_Hash = true;
					Extractor_Name.Option_Is_Path_Name = true;
					Extractor_Code.Option_Is_Path_Name = true;
					Extractor_ExtraContent.Option_Is_Path_Full = true;

					Extractor_Id.Enabled = true;
					Extractor_Name.Enabled = true;
					Extractor_Code.Enabled = true;
					Extractor_ExtraContent.Enabled = true;
				}
				else if(Type == EntityType.DocumentCategory)
				{
					Extractor_Id.Option_Is_Full_Hash = true;
					Extractor_Name.Option_Is_Path_Name = true;
					Extractor_Code.Option_Is_Path_Name = true;
					Extractor_ExtraContent.Option_Is_Path_Full = true;

					Extractor_Id.Enabled = true;
					Extractor_Name.Enabled = true;
					Extractor_Code.Enabled = true;
					Extractor_ExtraContent.Enabled = true;
				}
				else if(Type == EntityType.Folder)
				{
					Extractor_Id.Option_Is_Full_Hash = true;
					Extractor_Name.Option_Is_Path_Name = true;
					Extractor_Code.Option_Is_Path_Name = true;
					Extractor_ExtraContent.Option_Is_Path_Full = true;

					Extractor_Id.Enabled = true;
					Extractor_Name.Enabled = true;
					Extractor_Code.Enabled = true;
					Extractor_ExtraContent.Enabled = true;
				}
				else if(Type == EntityType.Matter)
				{
					Extractor_Id.Option_Is_Full_Hash = true;
					Extractor_Name.Option_Is_Path_Name = true;
					Extractor_Code.Option_Is_Path_Name = true;
					Extractor_ExtraContent.Option_Is_Path_Full = true;

					Extractor_Id.Enabled = true;
					Extractor_Name.Enabled = true;
					Extractor_Code.Enabled = true;
					Extractor_ExtraContent.Enabled = true;
				}
				else if(Type == EntityType.ClientMatter)
				{
					Extractor_Id.Option_Is_Full_Hash = true;
					Extractor_Name.Option_Is_Path_Name = true;
					Extractor_Code.Option_Is_Path_Name = true;
					Extractor_ExtraContent.Option_Is_Path_Full = true;

					Extractor_Id.Enabled = true;
					Extractor_Name.Enabled = true;
					Extractor_Code.Enabled = true;
					Extractor_ExtraContent.Enabled = true;
				}
				else if(Type == EntityType.PracticeArea)
				{
					Extractor_Id.Option_Is_Full_Hash = true;
					Extractor_Name.Option_Is_Path_Name = true;
					Extractor_Code.Option_Is_Path_Name = true;
					Extractor_ExtraContent.Option_Is_Path_Full = true;

					Extractor_Id.Enabled = true;
					Extractor_Name.Enabled = true;
					Extractor_Code.Enabled = true;
					Extractor_ExtraContent.Enabled = true;
				}
			}
		}

		#endregion

		/// <summary>
		/// Shows Level in the debugger's id slot, Type in the type slot and Name as the data, after
		/// the base class output.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder).Id.Add
			(
				Level
			).Type.Add
			(
				Type
			).Data.Add
			(
				Name
			);
		}
	}
}
