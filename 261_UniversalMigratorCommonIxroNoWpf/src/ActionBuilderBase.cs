/*
 * Holds the view state for building an action over a set of matters: the matter list, file and
 * folder filters, and three parallel sets of flags for ten columns saying whether each column
 * exists, is visible and is searchable. Group flags are computed from the exists flags and are
 * never stored. The class carries PostSharp's NotifyPropertyChanged aspect, so property changes
 * raise change notifications for bound views.
 */
#region

using System.Collections.ObjectModel;

using EvteNix;
using EvteNix.Core;
using EvteNix.Core.Universal;

using PostSharp.Patterns.Model;

#endregion

namespace UniversalMigrator.Common.IxroNo.Wpf;

[NotifyPropertyChanged]
public class ActionBuilderBase
{
  /// <summary>
  /// Keeps the given main window model for subclasses; it is not checked for null.
  /// </summary>
  public ActionBuilderBase(MainWindowModelBase MainWindowModel)
  {
    this.MainWindowModel = MainWindowModel;
  }

  protected MainWindowModelBase MainWindowModel { get; }

  public ObservableCollection<MatterJsonView> Matters { get; set; } = [];

  /// <summary>
  /// Replaces the whole Matters collection with a new one built from Input, rather than adding to
  /// the current one; an empty input leaves an empty list.
  /// </summary>
  public virtual void SetMatters(IEnumerable<MatterJsonView> Input)
  {
    Matters = Input.ToObservableCollection();
  }

  /// <summary>
  /// Every column flag starts true; all are virtual, so a subclass can hide or disable columns by
  /// overriding them.
  /// </summary>
  public virtual bool Column_Exists_PracticeArea_Name { get; set; } = true;
  public virtual bool Column_Exists_ResponsibleAttorney_Name { get; set; } = true;

  public virtual bool Column_Exists_Client_DisplayNumber { get; set; } = true;
  public virtual bool Column_Exists_Client_Name { get; set; } = true;

  public virtual bool Column_Exists_Matter_DisplayNumber { get; set; } = true;
  public virtual bool Column_Exists_Matter_Name { get; set; } = true;
  public virtual bool Column_Exists_Matter_Description { get; set; } = true;
  public virtual bool Column_Exists_Matter_Status { get; set; } = true;

  public virtual bool Column_Exists_Location_Name { get; set; } = true;
  public virtual bool Column_Exists_Location_Description { get; set; } = true;


  public virtual bool Column_Visible_PracticeArea_Name { get; set; } = true;
  public virtual bool Column_Visible_ResponsibleAttorney_Name { get; set; } = true;

  public virtual bool Column_Visible_Client_DisplayNumber { get; set; } = true;
  public virtual bool Column_Visible_Client_Name { get; set; } = true;

  public virtual bool Column_Visible_Matter_DisplayNumber { get; set; } = true;
  public virtual bool Column_Visible_Matter_Name { get; set; } = true;
  public virtual bool Column_Visible_Matter_Description { get; set; } = true;
  public virtual bool Column_Visible_Matter_Status { get; set; } = true;

  public virtual bool Column_Visible_Location_Name { get; set; } = true;
  public virtual bool Column_Visible_Location_Description { get; set; } = true;


  public virtual bool Column_Searchable_PracticeArea_Name { get; set; } = true;
  public virtual bool Column_Searchable_ResponsibleAttorney_Name { get; set; } = true;

  public virtual bool Column_Searchable_Client_DisplayNumber { get; set; } = true;
  public virtual bool Column_Searchable_Client_Name { get; set; } = true;

  public virtual bool Column_Searchable_Matter_DisplayNumber { get; set; } = true;
  public virtual bool Column_Searchable_Matter_Name { get; set; } = true;
  public virtual bool Column_Searchable_Matter_Description { get; set; } = true;
  public virtual bool Column_Searchable_Matter_Status { get; set; } = true;

  public virtual bool Column_Searchable_Location_Name { get; set; } = true;
  public virtual bool Column_Searchable_Location_Description { get; set; } = true;

  /// <summary>
  /// A group exists when any of its columns exists: for Client, DisplayNumber false and Name true
  /// gives true, and only both false gives false.
  /// </summary>
  public bool Group_Exists_PracticeArea => Column_Exists_PracticeArea_Name;

  public bool Group_Exists_ResponsibleAttorney => Column_Exists_ResponsibleAttorney_Name;

  public bool Group_Exists_Client => Column_Exists_Client_DisplayNumber || Column_Exists_Client_Name;

  public bool Group_Exists_Matter =>
    Column_Exists_Matter_DisplayNumber ||
    Column_Exists_Matter_Name ||
    Column_Exists_Matter_Description ||
    Column_Exists_Matter_Status;

  public bool Group_Exists_Location => Column_Exists_Location_Name || Column_Exists_Location_Description;



#region Filter

  /// <summary>
  /// Get-only, so each instance keeps one filter object; callers change its contents rather than
  /// swapping it.
  /// </summary>
  public FilterView FileFilter { get; } = new FilterView();

  public FilterView FolderFilter { get; } = new FilterView();

#endregion
}
