/*
 * Holds the state of a connection wizard for a WPF view: an API client, a list of cabinets, the
 * chosen cabinet, and the matter filter options. PostSharp's NotifyPropertyChanged aspect supplies
 * change notification, including for derived properties such as MatterMode and the page-validity
 * flags. The wizard page and the root-folder depth are each a single number, and each boolean
 * property over them acts as one option in a radio-style choice. ToSettings turns the current
 * selections into a GetConnectionWindowSettings object.
 */
using System.Linq;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using UniversalMigrator.Connectivity.NetDocuments;
using PostSharp.Patterns.Model;
using PostSharp.Extensions;

#nullable enable

namespace UniversalMigrator.Common.IxroNo.NetDocuments.Wpf.LoadProject
{
	[NotifyPropertyChanged]
	public class GetConnectionWindowModel
	{
		public GetConnectionWindowModel()
		{
			// The cast to object is needed because the interface comes from the aspect rather than
			// from the class declaration; the attached handler does nothing.
			if (((object)this) is INotifyPropertyChanged npc)
			{
				npc.PropertyChanged += INotifyPropertyChanged_PropertyChanged;
			}
		}

		public bool Project_IsLoading { get; set; } = false;

		public bool Authorization_Browser_Authorization_Mode_IsBrowser_IsPrivate { get; set; } = false;

		public ApiClient? ApiClient { get; set; } = default;

		public ObservableCollection<CabinetJson> Cabinets { get; private set; } = new ObservableCollection<CabinetJson>();

		public CabinetJson? Cabinets_Selected { get; set; }

		/// <summary>
		/// Null assignments are ignored for this property, so the filter stays a string when
		/// IsBlank is called on it.
		/// </summary>
		[IgnoreValues(null)]
		public string MatterMode_IsExistingWorkspaces_Filter { get; set; } = "";

		/// <summary>
		/// A selected cabinet with a WsAttrNum gives ExistingWorkspaces. No selected cabinet, or a
		/// null WsAttrNum, gives RootFolders.
		/// </summary>
		public MatterMode MatterMode => (this.Cabinets_Selected?.WsAttrNum is { } x ? MatterMode.ExistingWorkspaces : MatterMode.RootFolders);
		public bool MatterMode_IsExistingWorkspaces => (MatterMode == MatterMode.ExistingWorkspaces);
		public bool MatterMode_IsRootFolders => (MatterMode == MatterMode.RootFolders);


		public bool MatterMode_IsRootFolders_Filter_Depth_0 { get; set; } = true;

		public bool MatterMode_IsRootFolders_Filter_Depth_1 { get; set; } = false;

		public bool MatterMode_IsRootFolders_Filter_Depth_2 { get; set; } = false;

		[SafeForDependencyAnalysis]
		public bool MatterMode_IsExistingWorkspaces_Filter_IsBlank => MatterMode_IsExistingWorkspaces_Filter.IsBlank();

		public int MatterMode_RootFolder_Depth { get; set; } = 0;

		[IgnoreValues(false)]
		public bool MatterMode_RootFolder_Depth_Is0 { get => (MatterMode_RootFolder_Depth == 0); set => MatterMode_RootFolder_Depth = 0; }

		[IgnoreValues(false)]
		public bool MatterMode_RootFolder_Depth_Is1 { get => (MatterMode_RootFolder_Depth == 1); set => MatterMode_RootFolder_Depth = 1; }

		[IgnoreValues(false)]
		public bool MatterMode_RootFolder_Depth_Is2 { get => (MatterMode_RootFolder_Depth == 2); set => MatterMode_RootFolder_Depth = 2; }

		[IgnoreValues(false)]
		public bool MatterMode_RootFolder_Depth_Is3 { get => (MatterMode_RootFolder_Depth == 3); set => MatterMode_RootFolder_Depth = 3; }

		[IgnoreValues(false)]
		public bool MatterMode_RootFolder_Depth_Is4 { get => (MatterMode_RootFolder_Depth == 4); set => MatterMode_RootFolder_Depth = 4; }

		[IgnoreValues(false)]
		public bool MatterMode_RootFolder_Depth_Is5 { get => (MatterMode_RootFolder_Depth == 5); set => MatterMode_RootFolder_Depth = 5; }

		/// <summary>
		/// Only one page flag can be true, because all three compare this one index.
		/// </summary>
		public long Wizard_Page_Index { get; set; } = 0;

		[IgnoreValues(false)]
		public bool Wizard_Page_IsRegion { get => (Wizard_Page_Index == Wizard_Page_IsRegion_Index); set => Wizard_Page_Index = Wizard_Page_IsRegion_Index; }
		[IgnoreValues(false)]
		public bool Wizard_Page_IsLoading { get => (Wizard_Page_Index == Wizard_Page_IsLoading_Index); set => Wizard_Page_Index = Wizard_Page_IsLoading_Index; }
		[IgnoreValues(false)]
		public bool Wizard_Page_IsConfigure { get => (Wizard_Page_Index == Wizard_Page_IsConfigure_Index); set => Wizard_Page_Index = Wizard_Page_IsConfigure_Index; }

		/// <summary>
		/// These are virtual so a subclass can renumber the pages; the page flags above compare
		/// against these values rather than against fixed numbers.
		/// </summary>
		public virtual long Wizard_Page_IsRegion_Index => 0;
		public virtual long Wizard_Page_IsLoading_Index => 1;
		public virtual long Wizard_Page_IsConfigure_Index => 2;


		public bool Wizard_Page_IsRegion_Valid => (ApiClient is not null);
		/// <summary>
		/// The configure page needs both a client and a selected cabinet; the region page needs
		/// only the client.
		/// </summary>
		[SafeForDependencyAnalysis]
		public bool Wizard_Page_IsConfigure_Valid
		{
			get
			{
				if (this.ApiClient is not null)
				{
					return (this.Cabinets_Selected is not null);
				}
				else
				{
					return false;
				}
			}
		}

		private void INotifyPropertyChanged_PropertyChanged(object? sender, PropertyChangedEventArgs e)
		{
		}

		private void Cabinets_Select_Best()
		{
			// An empty list yields null, which leaves Wizard_Page_IsConfigure_Valid false.
			this.Cabinets_Selected = this.Cabinets.FirstOrDefault();
		}

		public void Wizard_Page_IsConfigure_DefaultSelections()
		{
			Cabinets_Select_Best();
		}

		public GetConnectionWindowSettings ToSettings()
		{
			MatterSource? matterSource = null;

			if (this.MatterMode == MatterMode.ExistingWorkspaces)
			{
				matterSource = new MatterOriginal_ExistingWorkspaces(this.MatterMode_IsExistingWorkspaces_Filter);
			}
			else if (this.MatterMode == MatterMode.RootFolders)
			{
				// With depths 0 and 2 checked, the list becomes [0, 2]; with none checked, it is
				// empty. MatterMode_RootFolder_Depth is not read here.
				var filterKvps = (new Dictionary<int, bool>()
				{
					{ 0, this.MatterMode_IsRootFolders_Filter_Depth_0 },
					{ 1, this.MatterMode_IsRootFolders_Filter_Depth_1 },
					{ 2, this.MatterMode_IsRootFolders_Filter_Depth_2 },
				}).Where(x => x.Value);

				matterSource = new MatterOriginal_RootFolders(filterKvps.Select(x => x.Key).ToImmutableList());
			}

			// Cabinet is null if no cabinet was selected.
			var result = new GetConnectionWindowSettings()
			{
				ApiClient = this.ApiClient,
				Cabinet = Cabinets_Selected,
				MatterSource = matterSource,
			};

			return result;
		}

	}
}
