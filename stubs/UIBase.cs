// Stand-in for the UI base library (namespaces UIBase, UIBase.Controller and UIBase.View), which no
// registry serves: message boxes, the dialogs' base form and styling, file-name editors, log4net
// logging, projections through the served ProjNET package, and the lookup of the running viewer.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Design;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;
using ProjNet.CoordinateSystems;
using ProjNet.CoordinateSystems.Transformations;

namespace UIBase
{
    public static class Extensions
    {
        public static void WarnSL(this ILog log, string message)
        {
            log.Warn(message);
        }

        /// <summary>
        /// The display name that the value's field carries, else the value's name.
        /// </summary>
        public static string LocalizedDisplayName(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attribute = field == null ? null : (DisplayNameAttribute)Attribute.GetCustomAttribute(field, typeof(DisplayNameAttribute));
            return attribute?.DisplayName ?? value.ToString();
        }
    }

    public static class Logger
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ILog CreateLoggerForCurrentClass()
        {
            return LogManager.GetLogger(new StackFrame(1).GetMethod().DeclaringType);
        }
    }

    /// <summary>
    /// There is no COM here to look the running viewer up in: the viewer's class is created, as
    /// the lookup of the running object would hand it.
    /// </summary>
    public static class ROTHelper
    {
        public static TInterface GetSGWorldFromROT<TInterface, TClass>() where TClass : TInterface, new()
        {
            return new TClass();
        }
    }

    /// <summary>
    /// A coordinate system, read from WKT or built, and named by its description.
    /// </summary>
    public class Projection
    {
        static readonly CoordinateSystemFactory Factory = new CoordinateSystemFactory();

        readonly CoordinateSystem coordinateSystem;

        /// <summary>
        /// Only EPSG 4326 (WGS 84) is known.
        /// </summary>
        public Projection(int epsg)
        {
            if (epsg != 4326)
                throw new ArgumentException("Unknown EPSG code " + epsg, nameof(epsg));
            coordinateSystem = Factory.CreateFromWkt(GeographicCoordinateSystem.WGS84.WKT);
        }

        public Projection(string wkt)
        {
            coordinateSystem = Factory.CreateFromWkt(wkt);
        }

        /// <summary>
        /// A local metric projection (transverse Mercator on WGS 84) centred at longitude x,
        /// latitude y.
        /// </summary>
        public Projection(double x, double y)
        {
            var parameters = new System.Collections.Generic.List<ProjectionParameter>
            {
                new ProjectionParameter("latitude_of_origin", y),
                new ProjectionParameter("central_meridian", x),
                new ProjectionParameter("scale_factor", 1),
                new ProjectionParameter("false_easting", 0),
                new ProjectionParameter("false_northing", 0),
            };
            var projection = Factory.CreateProjection("Transverse_Mercator", "Transverse_Mercator", parameters);
            coordinateSystem = Factory.CreateProjectedCoordinateSystem(
                string.Format(System.Globalization.CultureInfo.InvariantCulture, "Local transverse Mercator at {0}, {1}", x, y),
                GeographicCoordinateSystem.WGS84, projection, LinearUnit.Metre,
                new AxisInfo("East", AxisOrientationEnum.East), new AxisInfo("North", AxisOrientationEnum.North));
        }

        public string WKT
        {
            get { return coordinateSystem.WKT; }
        }

        /// <summary>
        /// The description names the coordinate system, in the grid and in its WKT.
        /// </summary>
        public void SetDescription(string description)
        {
            coordinateSystem.Name = description;
        }

        public string GetDescription()
        {
            return coordinateSystem.Name;
        }

        public Projector GetProjector(Projection target)
        {
            return new Projector(new CoordinateTransformationFactory()
                .CreateFromCoordinateSystems(coordinateSystem, target.coordinateSystem).MathTransform);
        }
    }

    public class Projector : IDisposable
    {
        MathTransform transform;

        internal Projector(MathTransform transform)
        {
            this.transform = transform;
        }

        /// <summary>
        /// Converts each point (xs[i], ys[i]) in place.
        /// </summary>
        public void Reproject(double[] xs, double[] ys)
        {
            if (transform == null)
                throw new ObjectDisposedException(nameof(Projector));
            for (int i = 0; i < xs.Length; i++)
                transform.Transform(ref xs[i], ref ys[i]);
        }

        public void Dispose()
        {
            transform = null;
        }
    }
}

namespace UIBase.Controller
{
    public interface ICommonDialogController
    {
        string MessageBoxTitle { get; set; }
        void Message(string message);
        void Error(string message);
        DialogResult AskUserYesNoCancel(string question);
    }

    public class CommonDialogController : ICommonDialogController
    {
        public string MessageBoxTitle { get; set; }

        public void Message(string message)
        {
            MessageBox.Show(message, MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void Error(string message)
        {
            MessageBox.Show(message, MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public DialogResult AskUserYesNoCancel(string question)
        {
            return MessageBox.Show(question, MessageBoxTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }
    }

    /// <summary>
    /// Sets log4net up for the run: without a viewer (pid 0) the log is ImportFBXTool.log in the
    /// temporary folder, with one it is the viewer's log, viewer.log in that folder. Dispose
    /// flushes and closes it.
    /// </summary>
    public class SLPipeLoggerWrapper : IDisposable
    {
        public SLPipeLoggerWrapper(uint pid)
        {
            var appender = new FileAppender
            {
                File = Path.Combine(Path.GetTempPath(), pid == 0 ? "ImportFBXTool.log" : "viewer.log"),
                AppendToFile = true,
                Layout = new PatternLayout("%date [" + pid + "] %-5level %logger - %message%newline"),
            };
            appender.ActivateOptions();
            BasicConfigurator.Configure(appender);
        }

        public void Dispose()
        {
            LogManager.Shutdown();
        }
    }

    /// <summary>
    /// A "..." editor that picks a file: an open-file dialog when open is true, else a save-file
    /// dialog, with the given filter, starting from the current path.
    /// </summary>
    public class FileNameUITypeEditor : UITypeEditor
    {
        readonly string filter;
        readonly bool open;

        public FileNameUITypeEditor(string filter, bool open)
        {
            this.filter = filter;
            this.open = open;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            using (FileDialog dialog = open ? (FileDialog)new OpenFileDialog() : new SaveFileDialog())
            {
                dialog.Filter = filter;
                var path = value as string;
                if (!string.IsNullOrEmpty(path))
                {
                    dialog.InitialDirectory = Path.GetDirectoryName(path);
                    dialog.FileName = Path.GetFileName(path);
                }
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : value;
            }
        }
    }
}

namespace UIBase.View
{
    /// <summary>
    /// The base form of the library's dialogs; UIStyleManager.StyleAsDialog gives it its look.
    /// </summary>
    public class DialogView : Form
    {
    }

    public static class UIStyleManager
    {
        /// <summary>
        /// Carries the form's colours into the property grids, which do not take them on their own.
        /// </summary>
        public static void ApplyStyles(Control root)
        {
            foreach (Control control in root.Controls)
            {
                var grid = control as PropertyGrid;
                if (grid != null)
                {
                    grid.ViewBackColor = grid.HelpBackColor = root.BackColor;
                    grid.ViewForeColor = grid.HelpForeColor = root.ForeColor;
                }
                ApplyStyles(control);
            }
        }

        public static void StyleAsDialog(Form form)
        {
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.ShowInTaskbar = false;
            ApplyStyles(form);
        }
    }
}
