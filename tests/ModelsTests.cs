/*
 * Drives the main window's file list and property grid as a user would: models are added, rows
 * selected, and grid rows found by label to read their values, converters and editors or to write
 * a typed value. The helpers walk the grid's item tree from its root, so they rely on the grid
 * having a selected item once models are bound.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using ImportFBXTool.Properties;
using ThreeDML.UI.Controller;
using UIBase.Controller;
using Xunit;
using static ImportFBXTool.Tests.TestSupport;

namespace ImportFBXTool.Tests
{
    public class ModelsTests
    {
        /// <summary>
        /// Flattens the tree depth first, so each item comes before all of its descendants.
        /// </summary>
        static IEnumerable<GridItem> Items(GridItem item)
        {
            return item.GridItems.Cast<GridItem>().SelectMany(i => new[] { i }.Concat(Items(i)));
        }

        static GridItem Row(PropertyGrid grid, string label)
        {
            var root = grid.SelectedGridItem;
            while (root.Parent != null)
                root = root.Parent;
            // Single throws when no row or more than one row has this label, so a renamed or
            // duplicated property fails the test.
            return Items(root).Single(i => i.Label == label);
        }

        /// <summary>
        /// What the grid does with a value typed into a row and confirmed.
        /// </summary>
        static void Type(GridItem row, string text)
        {
            // The converter runs first, so text it cannot read throws before anything is set;
            // SetValue is then looked up on the row's runtime type, and its out message argument
            // is ignored.
            var value = row.PropertyDescriptor.Converter.ConvertFromString(text);
            var args = new object[] { value, null };
            row.GetType().GetMethod("SetValue", new[] { typeof(object), typeof(string).MakeByRefType() }).Invoke(row, args);
        }

        [Fact]
        public void ModelsAreListedEditedTogetherAndRemoved()
        {
            using (var form = new Form1())
            {
                form.Show();
                AddModels(form, "/models/a.fbx", "/models/b.fbx");
                var list = Field<DataGridView>(form, "listFiles");
                var grid = Field<PropertyGrid>(form, "propertyGrid");
                var models = Field<List<FBXModel>>(form, "_models");
                Assert.Equal(new[] { "/models/a.fbx", "/models/b.fbx" }, list.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
                Assert.True(Field<Button>(form, "btnImport").Enabled);

                list.ClearSelection();
                list.Rows[0].Selected = true;
                Assert.True(Field<Button>(form, "btnRemove").Enabled);
                // The output path follows the input with the extension swapped: a.fbx gives
                // a.3dml.
                Assert.Equal("/models/a.3dml", Row(grid, "Output Path").Value);
                Assert.Equal("Position", Row(grid, "Center X").Parent.Label);
                var projection = Row(grid, "Projection");
                Assert.Equal("WGS 84", projection.PropertyDescriptor.Converter.ConvertToString(projection.Value));
                var units = Row(grid, "Altitude Units").PropertyDescriptor.Converter;
                Assert.Equal(new[] { "Meter", "Feet" }, units.GetStandardValues().Cast<AltitudeUnits>().Select(u => units.ConvertToString(u)));

                // With every row selected the grid edits all models at once, so one typed Scale
                // reaches both, and a rejected value leaves both at 2.
                list.SelectAll();
                Type(Row(grid, "Scale"), "2");
                Assert.All(models, m => Assert.Equal(2, m.Scale));
                Assert.ThrowsAny<Exception>(() => Type(Row(grid, "Scale"), "two"));
                Assert.All(models, m => Assert.Equal(2, m.Scale));

                list.ClearSelection();
                list.Rows[1].Selected = true;
                Field<Button>(form, "btnRemove").PerformClick();
                // Removing the second row leaves only a.fbx, whose title is its file name without
                // folder or extension.
                Assert.Equal("a", models.Single().Title);
                list.Rows[0].Selected = true;
                Field<Button>(form, "btnRemove").PerformClick();
                Assert.Empty(models);
                Assert.False(Field<Button>(form, "btnImport").Enabled);
            }
        }

        [Theory]
        [InlineData("Projection", typeof(ProjectionUITypeEditor), null, false)]
        [InlineData("Input Path", typeof(FileNameUITypeEditor), "ImportFilter", true)]
        [InlineData("Output Path", typeof(FileNameUITypeEditor), "ExportFilter", false)]
        [InlineData("Palette File Path", typeof(FileNameUITypeEditor), "PaletteFilter", true)]
        [InlineData("Title", null, null, false)]
        public void EachPathAndTheProjectionGetTheirEditor(string label, Type editor, string filter, bool open)
        {
            using (var form = new Form1())
            {
                form.Show();
                AddModels(form, "/models/a.fbx");
                var found = Row(Field<PropertyGrid>(form, "propertyGrid"), label).PropertyDescriptor.GetEditor(typeof(UITypeEditor));
                // Title has no editor, so found is null and found?.GetType() compares null with
                // null.
                Assert.Equal(editor, found?.GetType());
                if (filter != null)
                {
                    // The file editors keep their filter and an open flag in private fields; the
                    // input and palette paths set the flag, the output path does not.
                    Assert.Equal(Resources.ResourceManager.GetString(filter), Field<string>(found, "filter"));
                    Assert.Equal(open, Field<bool>(found, "open"));
                }
            }
        }
    }
}
