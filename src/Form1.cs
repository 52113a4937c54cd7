/*
 * Main window where the user picks input files, edits each one's settings and converts them in a
 * batch. Chosen files become FBXModel objects in a list bound through a BindingSource to the grid;
 * selecting rows pushes those objects into the property grid, whose events supply custom value
 * text and editors. The import button hands a copy of the list to the processing dialog, then
 * loads successful outputs as mesh layers when a host world is present and reports the counts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using UIBase.Controller;
using UIBase.View;
using UIBase;
using System.IO;
using ImportFBXTool.Properties;
using ThreeDML.UI.Controller;
using DevComponents.DotNetBar;
using System.Drawing;

namespace ImportFBXTool
{
    public partial class Form1 : Form
    {
        private ICommonDialogController CommonDialogController = new CommonDialogController()
            {
                MessageBoxTitle = Resources.AppName
            };

        List<FBXModel> _models;
        /// <summary>
        /// Sits between _models and the grid; since _models is a plain list, changes made to it
        /// directly reach the grid only through BindGrid.
        /// </summary>
        BindingSource bindingSource = new BindingSource();

        public Form1()
        {
            InitializeComponent();
            BackColor = Color.FromArgb(117, 117, 117);
            ForeColor = Color.White;
            UIStyleManager.ApplyStyles(this);

            listFiles.SelectionChanged += (s, e) =>
                {
                    btnRemove.Enabled = listFiles.SelectedRows.Count != 0;
                    // Every selected row's model goes to the property grid at once, so several
                    // files can be edited together.
                    propertyGrid.SelectedObjects = listFiles.SelectedRows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem as FBXModel).ToArray();
                };

            btnRemove.Enabled = false;
            // Stops the grid from adding a column per public property, leaving only the designer
            // column bound to InputPath.
            listFiles.AutoGenerateColumns = false;
            _models = new List<FBXModel>(); 
            bindingSource.DataSource = _models;
            listFiles.DataSource = bindingSource;
        }

        /// <summary>
        /// Must follow any change to _models; it also keeps the import button disabled while the
        /// list is empty.
        /// </summary>
        void BindGrid()
        {
            bindingSource.ResetBindings(false);
            btnImport.Enabled = bindingSource.Count > 0;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            using (var dlg = new OpenFileDialog { Filter = Resources.ImportFilter, Multiselect = true })
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Each chosen path gets a fresh model with default settings; picking a file
                    // already in the list adds a second entry.
                    _models.AddRange(dlg.FileNames.Select(p => new FBXModel(p)));
                    BindGrid();
                }
            }
        }

        private void propertyGrid_ConvertPropertyValueToString(object sender, ConvertValueEventArgs e)
        {
            if (e.TypedValue is UIBase.Projection)
            {
                e.StringValue = (e.TypedValue as UIBase.Projection).GetDescription();
                e.IsConverted = true;
            }
            else if (e.TypedValue is Enum)
            {
                e.StringValue = (e.TypedValue as Enum).LocalizedDisplayName();
                e.IsConverted = true;
            }
        }

        private void propertyGrid_ProvideUITypeEditor(object sender, ProvideUITypeEditorEventArgs e)
        {
            // Projections get their editor by type, the three path properties by name, each with
            // its own file filter; any other property keeps the grid's default editor.
            if (e.PropertyDescriptor.PropertyType == typeof(UIBase.Projection))
            {
                e.UITypeEditor = new ProjectionUITypeEditor();
                e.EditorSpecified = true;
            }
            else if (e.PropertyDescriptor.Name == "InputPath")
            {
                e.UITypeEditor = new UIBase.Controller.FileNameUITypeEditor(Resources.ImportFilter, true);
                e.EditorSpecified = true;
            }
            else if (e.PropertyDescriptor.Name == "OutputPath")
            {
                e.UITypeEditor = new UIBase.Controller.FileNameUITypeEditor(Resources.ExportFilter, false);
                e.EditorSpecified = true;
            }
            else if (e.PropertyDescriptor.Name == "PalettePath")
            {
                e.UITypeEditor = new UIBase.Controller.FileNameUITypeEditor(Resources.PaletteFilter, true);
                e.EditorSpecified = true;
            }
        }

        #region "Buttons"

        private void bntExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            var selection = listFiles.SelectedRows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem as FBXModel);

            listFiles.SuspendLayout();
            foreach (var s in selection)
            {
                // Removing through the binding source also removes the model from _models.
                bindingSource.Remove(s);
            }
            listFiles.ResumeLayout();
            BindGrid();
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            using (var dlg = new ProcessingForm())
            {
                // Works on a copy so the set of files to convert can be narrowed without touching
                // _models.
                var models = new List<FBXModel>(_models);
                var existingModels = models.Where(m => File.Exists(m.OutputPath)).ToList();
                if (existingModels.Count > 0)
                {
                    var msg = string.Format(Resources.ConfirmOverwrite, string.Join(Environment.NewLine, existingModels.Select(m => m.OutputPath)));
                    var res = CommonDialogController.AskUserYesNoCancel(msg);
                    // Cancel stops here; No keeps only files whose output does not exist yet; Yes
                    // keeps them all and lets the dialog replace the existing outputs.
                    if (res == System.Windows.Forms.DialogResult.Cancel)
                        return;
                    else if (res == System.Windows.Forms.DialogResult.No)
                    {
                        models = _models.Where(m => !File.Exists(m.OutputPath)).ToList();
                    }
                }

                if (models.Count == 0)
                    return;

                // Convert returns false when the user cancelled, in which case nothing is loaded
                // and no summary is shown.
                if (dlg.Convert(models))
                {
                    var succeded = models.Where(m => m.ConversionSucceded).ToList();
                    if (Program.SGWorld != null)
                    {
                        succeded.ForEach(m => Program.SGWorld.Creator.CreateMeshLayerFromFile(m.OutputPath, ""));
                    }
                    var message = string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.ConversionFinished, succeded.Count, models.Count);
                    // With 3 files of which 2 succeeded, the summary is filled with 2 and 3 and
                    // then followed by a pointer to the log.
                    if (succeded.Count != models.Count)
                    {
                        if (Program.SGWorld != null)
                            message += Environment.NewLine + Resources.LogTEReference;
                        else
                            message += Environment.NewLine + Resources.LogReference;
                    }
                    CommonDialogController.Message(message);
                }
            }
        }
        #endregion
    }
}
