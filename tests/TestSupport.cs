/*
 * Gives the tests shared access to the tool's private state and to files on disk. Fields are read
 * through reflection, models are added and the grid rebound as the Add button would, the form's
 * dialog controller is replaced by one that records every message and answers with a fixed result,
 * and files are written into per-test folders under one temporary root that is cleared before its
 * first use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using UIBase.Controller;
using Xunit;

// The forms share one display and the program's static state (Program.SGWorld).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ImportFBXTool.Tests
{
    static class TestSupport
    {
        public static T Field<T>(object owner, string name)
        {
            // Only non-public instance fields are searched; a misspelt name leaves GetField
            // returning null and the call throws NullReferenceException.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// Adds models as btnAdd_Click does once the user has picked the files.
        /// </summary>
        public static void AddModels(Form1 form, params string[] paths)
        {
            Field<List<FBXModel>>(form, "_models").AddRange(paths.Select(p => new FBXModel(p)));
            // BindGrid is private and takes no arguments; DoEvents then lets the list and grid
            // process the resulting updates.
            typeof(Form1).GetMethod("BindGrid", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
            Application.DoEvents();
        }

        /// <summary>
        /// Puts the answers to the form's questions in the user's place.
        /// </summary>
        public static Dialogs AnswerDialogs(Form1 form, DialogResult answer)
        {
            var dialogs = new Dialogs { Answer = answer };
            typeof(Form1).GetField("CommonDialogController", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, dialogs);
            return dialogs;
        }

        static readonly string TempRoot = Path.Combine(Path.GetTempPath(), "ImportFBXToolTests");

        /// <summary>
        /// Each run first removes the folders that the last run's tests left, so that they do not
        /// pile up in the temporary folder.
        /// </summary>
        static TestSupport()
        {
            // The recursive delete removes every folder an earlier run left; the static
            // constructor runs once per process, before TempRoot is first used.
            if (Directory.Exists(TempRoot))
                Directory.Delete(TempRoot, true);
        }

        public static string TempFolder()
        {
            // A GUID in N format, 32 hex digits without hyphens, gives each call its own folder
            // name.
            var folder = Path.Combine(TempRoot, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static string WriteFbx(string folder, string name)
        {
            var path = Path.Combine(folder, name);
            using (var file = File.Create(path))
            {
                var header = System.Text.Encoding.ASCII.GetBytes("Kaydara FBX Binary  \0");
                file.Write(header, 0, header.Length);
                // The header is followed by 300000 zero bytes, a file that ViewerTests expects to
                // import and load as a mesh layer.
                file.Write(new byte[300000], 0, 300000);
            }
            return path;
        }

        public static string WriteText(string folder, string name)
        {
            var path = Path.Combine(folder, name);
            // ViewerTests names this text file bad.fbx and expects no load line for its import.
            File.WriteAllText(path, "not a model");
            return path;
        }

        public const string Utm33N = "PROJCS[\"WGS 84 / UTM zone 33N\",GEOGCS[\"WGS 84\",DATUM[\"WGS_1984\",SPHEROID[\"WGS 84\",6378137,298.257223563]],PRIMEM[\"Greenwich\",0],UNIT[\"degree\",0.0174532925199433]],PROJECTION[\"Transverse_Mercator\"],PARAMETER[\"latitude_of_origin\",0],PARAMETER[\"central_meridian\",15],PARAMETER[\"scale_factor\",0.9996],PARAMETER[\"false_easting\",500000],PARAMETER[\"false_northing\",0],UNIT[\"metre\",1]]";

        public class Dialogs : ICommonDialogController
        {
            public DialogResult Answer;
            public List<string> Shown = new List<string>();

            public string MessageBoxTitle { get; set; }
            public void Message(string message) { Shown.Add(message); }
            public void Error(string message) { Shown.Add(message); }

            /// <summary>
            /// Every question gets the same Answer, and questions are recorded in Shown together
            /// with messages and errors, in the order they arrive.
            /// </summary>
            public DialogResult AskUserYesNoCancel(string question)
            {
                Shown.Add(question);
                return Answer;
            }
        }
    }
}
