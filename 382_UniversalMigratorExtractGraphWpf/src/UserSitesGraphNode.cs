/*
 * Attaches a Microsoft Graph User to a GraphFolder node, with PostSharp raising property change
 * notifications.
 */
#region UsingDirectives

using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Framework.Windows.Wpf.Controls;
using Framework.Windows.Wpf.Dialogs;
using Microsoft.Graph.Models;
using PostSharp.Patterns.Model;
using UniversalMigrator.Wpf;
using UniversalMigrator.Extract.Graph;

#endregion

namespace UniversalMigrator.Extract.Graph.Wpf
{
  [NotifyPropertyChanged]
  public class UserSitesGraphNode : GraphFolder
  {
    #region Fields

    /// <summary>
    /// Being required, Value must be supplied whenever a node is created.
    /// </summary>
    public required User Value { get; set; }

    #endregion
  }
}
