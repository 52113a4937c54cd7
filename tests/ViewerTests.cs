/*
 * Checks that new models take their altitude units and projection from the viewer's settings, and
 * that importing prints a load line only for outputs that converted, with a summary message
 * counting the successes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ImportFBXTool.Properties;
using TerraExplorerX;
using Xunit;
using static ImportFBXTool.Tests.TestSupport;

namespace ImportFBXTool.Tests
{
    /// <summary>
    /// Each test runs as if the viewer had started the tool: Program.SGWorld is the stand-in
    /// viewer, whose settings are the environment variables named in the README.
    /// </summary>
    public class ViewerTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this constructor and Dispose bracket every
        /// test and clear the variables it sets.
        /// </summary>
        public ViewerTests()
        {
            Program.SGWorld = UIBase.ROTHelper.GetSGWorldFromROT<ISGWorld66, SGWorld66Class>();
        }

        public void Dispose()
        {
            Program.SGWorld = null;
            Environment.SetEnvironmentVariable("VIEWER_AltitudeAndDistance", null);
            Environment.SetEnvironmentVariable("VIEWER_TERRAIN_WKT", null);
        }

        [Fact]
        public void ModelsTakeTheViewersDefaultsAndOnlyGoodOutputsAreLoaded()
        {
            // A setting of 1 makes new models use feet, and the terrain text gives their
            // projection.
            Environment.SetEnvironmentVariable("VIEWER_AltitudeAndDistance", "1");
            Environment.SetEnvironmentVariable("VIEWER_TERRAIN_WKT", Utm33N);
            var folder = TempFolder();
            // Console output is captured only around the click and always restored, so a failing
            // import cannot leave later output redirected.
            var console = Console.Out;
            var printed = new StringWriter();
            using (var form = new Form1())
            {
                form.Show();
                AddModels(form, WriteFbx(folder, "good.fbx"), WriteText(folder, "bad.fbx"));
                var model = Field<System.Collections.Generic.List<FBXModel>>(form, "_models")[0];
                Assert.Equal(AltitudeUnits.Feet, model.AltitudeUnits);
                Assert.Equal("WGS 84 / UTM zone 33N", model.Projection.GetDescription());
                var dialogs = AnswerDialogs(form, DialogResult.Yes);

                Console.SetOut(printed);
                try
                {
                    Field<Button>(form, "btnImport").PerformClick();
                }
                finally
                {
                    Console.SetOut(console);
                }

                // Exactly one line is printed, for good.3dml written beside its input; bad.fbx
                // produces no line.
                Assert.Equal("Viewer: loaded mesh layer good from " + Path.Combine(folder, "good.3dml") + Environment.NewLine, printed.ToString());
                Assert.Contains("1 of 2", dialogs.Shown[0]);
                Assert.EndsWith(Environment.NewLine + Resources.LogTEReference, dialogs.Shown[0]);
            }
        }

        [Fact]
        public void MetresAndAnEmptyTerrainKeepTheDefaults()
        {
            // The terrain variable is unset here, so the projection stays at WGS 84, the same
            // default the model tests read.
            Environment.SetEnvironmentVariable("VIEWER_AltitudeAndDistance", "0");
            var model = new FBXModel("/models/a.fbx");

            Assert.Equal(AltitudeUnits.Meter, model.AltitudeUnits);
            Assert.Equal("WGS 84", model.Projection.GetDescription());
        }
    }
}
