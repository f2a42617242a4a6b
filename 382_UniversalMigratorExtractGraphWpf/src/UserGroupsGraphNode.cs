/*
 * Holds a Microsoft Graph User on a GraphFolder node; PostSharp's NotifyPropertyChanged aspect
 * raises change notifications when its properties change.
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
  /// <summary>
  /// Value is required, so code creating this node must set it in an object initializer.
  /// </summary>
  [NotifyPropertyChanged]
  public class UserGroupsGraphNode : GraphFolder
  {
    #region Fields

    /// <summary>
    /// Gets or sets the value.
    /// </summary>
    /// <value>The value.</value>
    public required User Value { get; set; }

    #endregion
  }
}
