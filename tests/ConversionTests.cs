using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static ImportFBXTool.Tests.TestSupport;

namespace ImportFBXTool.Tests
{
    public class ConversionTests
    {
        static Dictionary<string, string> Output(FBXModel model)
        {
            return File.ReadAllLines(model.OutputPath).Skip(1).ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1));
        }

        [Fact]
        public void AGoodAndABadInputAreConvertedAndReported()
        {
            var folder = TempFolder();
            var good = new FBXModel(WriteFbx(folder, "good.fbx")) { X = 500000, Y = 4649776, Projection = new UIBase.Projection(Utm33N), Scale = 2 };
            var bad = new FBXModel(WriteText(folder, "bad.fbx"));

            using (var dialog = new ProcessingForm())
                Assert.True(dialog.Convert(new List<FBXModel> { good, bad }));

            Assert.True(good.ConversionSucceded);
            Assert.False(bad.ConversionSucceded);
            Assert.False(File.Exists(bad.OutputPath));
            var output = Output(good);
            Assert.Equal("good", output["Title"]);
            Assert.Equal("2", output["Scale"]);
            Assert.Equal(15, double.Parse(output["X"], System.Globalization.CultureInfo.InvariantCulture), 6);
            Assert.Equal(42, double.Parse(output["Y"], System.Globalization.CultureInfo.InvariantCulture), 4);
            var projection = new UIBase.Projection(output["ProjectionWKT"]);
            Assert.StartsWith("Local transverse Mercator at 15", projection.GetDescription());
        }

        [Fact]
        public void AModelWithoutAPositionIsUnlocated()
        {
            var model = new FBXModel(WriteFbx(TempFolder(), "model.fbx"));

            using (var dialog = new ProcessingForm())
                dialog.Convert(new List<FBXModel> { model });

            var output = Output(model);
            Assert.Equal(new[] { "0", "0" }, new[] { output["X"], output["Y"] });
            Assert.Equal("Unlocated", new UIBase.Projection(output["ProjectionWKT"]).GetDescription());
        }

        [Fact]
        public void CancelStopsTheBatchAndDeletesThePartialOutput()
        {
            var model = new FBXModel(WriteFbx(TempFolder(), "model.fbx"));

            using (var dialog = new ProcessingForm())
            {
                // Posted before the first model starts, so it runs while that model converts.
                var cancel = Field<Button>(dialog, "btnCancel");
                dialog.Shown += (s, e) => dialog.BeginInvoke(new MethodInvoker(cancel.PerformClick));
                Assert.False(dialog.Convert(new List<FBXModel> { model }));
            }

            Assert.False(File.Exists(model.OutputPath));
        }

        [Theory]
        [InlineData(DialogResult.Yes, true, true)]
        [InlineData(DialogResult.No, false, true)]
        [InlineData(DialogResult.Cancel, false, false)]
        public void ExistingOutputsAreOverwrittenOnlyWhenTheUserSaysYes(DialogResult answer, bool existingConverted, bool newConverted)
        {
            var folder = TempFolder();
            using (var form = new Form1())
            {
                form.Show();
                AddModels(form, WriteFbx(folder, "existing.fbx"), WriteFbx(folder, "new.fbx"));
                File.WriteAllText(Path.Combine(folder, "existing.3dml"), "old");
                var dialogs = AnswerDialogs(form, answer);

                Field<Button>(form, "btnImport").PerformClick();

                Assert.Contains(Path.Combine(folder, "existing.3dml"), dialogs.Shown[0]);
                Assert.Equal(existingConverted, File.ReadAllText(Path.Combine(folder, "existing.3dml")) != "old");
                Assert.Equal(newConverted, File.Exists(Path.Combine(folder, "new.3dml")));
                Assert.Equal(newConverted ? 2 : 1, dialogs.Shown.Count);
            }
        }
    }
}
