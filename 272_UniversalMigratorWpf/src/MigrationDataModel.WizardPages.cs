using System;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.IO;
using Framework;
using PostSharp.Patterns.Model;
using PostSharp.Extensions;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Wpf;

/// <summary>
/// Dieses Modell speichert die angezeiten Daten und Benutzereinträge für die verschiedenen Views/Seiten der Anwendung.
/// </summary>
public partial class MigrationDataModel
{
    #region Wizard

    #region Page Overview

    /// <summary>
    /// Each page flag raises its own change notification, so showing another page takes clearing
    /// this flag as well as setting the other one; only this one starts true, which makes the
    /// overview the first page shown.
    /// </summary>
    [Reference]
    [Ignore]
    public virtual bool Wizard_Page_IsOverview { get; set
        {
            field = value;
            OnPropertyChanged();
        } } = true;
    #endregion

    #region Page General

    [Reference]
    [Ignore]
    public virtual bool Wizard_Page_IsGeneral { get; set
        {
            field = value;
            OnPropertyChanged();
        } } = false;

    [Reference]
    [Ignore]
    public virtual bool Wizard_Page_IsGeneralVerifying { get; set
        {
            field = value;
            OnPropertyChanged();
        } } = false;
    #endregion



    #region Page DataSelection

    [Reference]
    [Ignore]
    public virtual bool Wizard_Page_IsDataSelection { get; set
        {
            field = value;
            OnPropertyChanged();
        } } = false;
    #endregion

    #region Page Export

    [Reference]
    [Ignore]
    public virtual bool Wizard_Page_IsExport { get; set
        {
            field = value;
            OnPropertyChanged();
        } } = false;

    /// <summary>
    /// Replacing the token source raises a change notification, so a fresh source can be set after
    /// a cancel without the page holding on to the old one.
    /// </summary>
    public SafeCancellationTokenSource Wizard_Page_IsExport_Exporting_TokenSource
    {
        get;
        set
        {
            field = value;
            OnPropertyChanged();
        }
    } = new();
    #endregion


    #region Page Authorization

    /// <summary>
    /// Das <see cref="SafeCancellationTokenSource"/>, welches die Codeauthentifizierung abbrechen kann.
    /// </summary>
    public SafeCancellationTokenSource Wizard_Page_Authorization_IsAuthenticating_TokenSource
    {
        get;
        set
        {
            field = value;
            OnPropertyChanged();
        }
    } = new();

    #endregion
    #endregion

    #region Import


    /// <summary>
    /// The path is built from the user's Documents folder plus a separator and "Attachments", for
    /// example Documents\Attachments on Windows; nothing here creates the folder or checks that it
    /// exists.
    /// </summary>
    [Reference]
    public virtual string Include_Communication_Attachments_Path
    {
        get;
        set
        {
            field = value;
            OnPropertyChanged();
        }
    } = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + Path.DirectorySeparatorChar + "Attachments";

    #endregion

    #region Administration

    #region Networking

    /// <summary>
    /// Die möglichen Anzahlen der parallelen Http-Anfragen.
    /// </summary>
    [Reference]
    public ImmutableList<int> Http_Requests_Window_Limit_Options
    {
        get;
    } = [1, 2, 5, 10, 20, 30, 50, 100];

    /// <summary>
    /// Die möglichen Zeiten in Millisekunden für das Intervall (warten bis zur nächsten Anfrage) bei Http-Anfragen. 
    /// </summary>
    [Reference]
    public ImmutableList<TimeSpan> Http_Requests_Window_Size_Options
    {
        // The four choices are 100 ms, 200 ms, 500 ms and 1 s; the last one uses the seconds
        // argument rather than the milliseconds argument.
        get;
    } = [
        new TimeSpan(0, 0, 0, 0, 100),
        new TimeSpan(0, 0, 0, 0, 200),
        new TimeSpan(0, 0, 0, 0, 500),
        new TimeSpan(0, 0, 0, 1)];
    #endregion

    /// <summary>
    /// Ruft die möglichen Anzahlen der gleichzeitigen Http-Anfragen ab.
    /// </summary>
    [Reference]
    public ImmutableList<int> Concurrent_Http_Requests_Options
    {
        get;
    } = [1, 2, 5, 10, 20, 30, 40, 50];

    /// <summary>
    /// Ruft die möglichen Anzahlen der parallelen Konvertiervorgänge ab.
    /// </summary>
    [Reference]
    public ImmutableList<int> Migration_Threads_Options
    {
        get;
    } = [1, 2, 4, 6, 8, 16, 32, 64];
    #endregion

    #region Undo

    /// <summary>
    /// Ruft den Text ab, mit dem man das anörgliche Rückgängigmachen bestätigen kann, oder legt diesen fest.
    /// </summary>
    public string Undo_Confirm_Text_User
    {
        // This has no initial value and starts as null until the user types something.
        get;
        set
        {
            field = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Ruft den Text ab, den man für eine Rückgängigmachung eingeben muss, oder legt diesen fest.
    /// </summary>
    public string Undo_Confirm_Text_Required
    {
        // This also starts as null until it is set, so comparing it with the user's text needs to
        // allow for null.
        get;
        set
        {
            field = value;
            OnPropertyChanged();
        }
    }

    #endregion
}
