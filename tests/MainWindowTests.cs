/*
 * Opens the main window and checks its caption, its button texts, that Import and Remove start
 * disabled, that the grid shows help, and that the buttons, file list and grid each sit inside the
 * client area without overlapping one another.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static ImportFBXTool.Tests.TestSupport;

namespace ImportFBXTool.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void TheMainWindowIsLaidOutFromItsResourcesWithImportDisabled()
        {
            using (var form = new Form1())
            {
                form.Show();
                // Processes pending window messages so the shown form has finished its layout
                // before sizes and positions are read.
                Application.DoEvents();

                Assert.Equal("Import FBX", form.Text);
                var names = new[] { "btnAdd", "btnRemove", "btnImport", "bntExit" };
                Assert.Equal(new[] { "Add...", "Remove", "Import", "Exit" }, names.Select(n => Field<Control>(form, n).Text));
                Assert.False(Field<Control>(form, "btnImport").Enabled);
                Assert.False(Field<Control>(form, "btnRemove").Enabled);
                Assert.True(Field<PropertyGrid>(form, "propertyGrid").HelpVisible);

                // Each control's bounds go to screen coordinates and back into the form's, so
                // controls nested in containers are compared in one frame.
                var parts = names.Concat(new[] { "listFiles", "propertyGrid" }).Select(n => Field<Control>(form, n))
                                 .Select(c => form.RectangleToClient(c.RectangleToScreen(c.ClientRectangle))).ToList();
                Assert.All(parts, p => Assert.True(form.ClientRectangle.Contains(p)));
                for (int i = 0; i < parts.Count; i++)
                    for (int j = i + 1; j < parts.Count; j++)
                        Assert.False(parts[i].IntersectsWith(parts[j]), "parts overlap: " + parts[i] + " " + parts[j]);
            }
        }
    }
}
