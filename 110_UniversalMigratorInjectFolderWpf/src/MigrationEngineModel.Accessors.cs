/*
 * Exposes private pass-through properties on the partial MigrationEngineModel, grouping a person
 * name format choice with several ellipsis position and integer pairs and their option
 * collections. Each getter returns its backing field and each setter stores the value with no
 * validation or change notification, so using a property is the same as using the field directly.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using Telerik.Windows.Controls;
using UniversalMigrator;
using UniversalMigrator.Common;
using UniversalMigrator.Data.Data_Adapters;
using UniversalMigrator.Data.Tables;
using UniversalMigrator.Extensions;
using PostSharp.Patterns.Model;
using System.Runtime.InteropServices.ComTypes;
using System.Windows;
using UniversalMigrator.Inject.Folder;
using UniversalMigrator.Wpf;


namespace UniversalMigrator.Inject.Folder.Wpf
{
#region MigrationEngine

    public partial class MigrationEngineModel : InjectorDataModel
    {
        private string Label { get => label; set => label = value; }

        #region Name  Format Settings


        /// <summary>
        /// Selected format paired with the NameFormats collection; the setter does not check that
        /// the value is one of the listed options.
        /// </summary>
        private StandardPersonNameFormats NameFormat { get => nameFormat; set => nameFormat = value; }

        private ObservableCollection<StandardPersonNameFormats> NameFormats { get => nameFormatOptions; set => nameFormatOptions = value; }

        #endregion

        #region UI Related Settings

        #region Ellipsis Settings



        private int Index { get => index; set => index = value; }

        /// <summary>
        /// Trimming and Offset read and write the firstNameEllipsize fields, so setting either
        /// changes those fields directly.
        /// </summary>
        private EllipsizePosition Trimming { get => firstNameEllipsize; set => firstNameEllipsize = value; }
        
        private ObservableCollection<EllipsizePosition> TrimmingOptions { get => firstNameEllipsizeOptions; set => firstNameEllipsizeOptions = value; }

        private int Offset { get => firstNameEllipsizeIndex; set => firstNameEllipsizeIndex = value; }

        /// <summary>
        /// Mode and Modes map onto the lastNameEllipsize fields.
        /// </summary>
        private EllipsizePosition Mode { get => lastNameEllipsize; set => lastNameEllipsize = value; }

        private ObservableCollection<EllipsizePosition> Modes { get => lastNameEllipsizeOptions; set => lastNameEllipsizeOptions = value; }

        private int Level { get => level; set => level = value; }

        private EllipsizePosition Alignment { get => alignment; set => alignment = value; }

        private ObservableCollection<EllipsizePosition> Alignments { get => alignments; set => alignments = value; }

        /// <summary>
        /// Width stores into suffixEllipsizeIndex, and any int, including a negative one, is kept
        /// unchanged.
        /// </summary>
        private int Width { get => suffixEllipsizeIndex; set => suffixEllipsizeIndex = value; }

        private EllipsizePosition Position { get => position; set => position = value; }

        private ObservableCollection<EllipsizePosition> Positions { get => positions; set => positions = value; }

        #endregion

        #endregion


    }

#endregion

}
