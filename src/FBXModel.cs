/*
 * Holds the settings for converting one input file, shown and edited in a property grid and read
 * during conversion. The constructor fills defaults from the input path and, when a host world
 * object is available, takes altitude units and projection from it. The localized attributes turn
 * resource keys into the grid's categories, names and help text, and ConversionSucceded carries
 * each file's result back after conversion.
 */
using System.ComponentModel;
using System.IO;
using ThreeDML.UI.Controller;
using UIBase;

namespace ImportFBXTool
{
    internal class FBXModel
    {
        public FBXModel(string path)
        {
            InputPath = path;
            // For example, an input of C:\models\house.fbx gives C:\models\house.3dml, and Title
            // below becomes house.
            OutputPath = Path.ChangeExtension(InputPath, "3dml");
            Projection = new Projection(4326);
            AltitudeUnits = AltitudeUnits.Meter;
            Scale = 1;
            Title = Path.GetFileNameWithoutExtension(InputPath);

            // Without a host world the defaults above stand: meters and projection 4326.
            if (Program.SGWorld != null)
            {
                // An option value of 0 selects meters; any other value selects feet.
                AltitudeUnits = (int)Program.SGWorld.GetOptionParam("AltitudeAndDistance") == 0
                                    ? AltitudeUnits.Meter
                                    : AltitudeUnits.Feet;

                if (!string.IsNullOrEmpty(Program.SGWorld.Terrain.CoordinateSystem.WellKnownText))
                {
                    //The coordinate system set in the Terrain Explorer is the name of the terrain object not the projection, trying to
                    //get the definition from the wkt instead.
                    Projection = new Projection(Program.SGWorld.Terrain.CoordinateSystem.WellKnownText);
                }
            }
         }

        [LocalizedCategory("General"),
        LocalizedDisplayName("InputPath"),
        LocalizedDescription("InputPathDescription")]
        public string InputPath { get; set; }

        [LocalizedDisplayName("Title"),
        LocalizedCategory("General"),
        LocalizedDescription("TitleDescription")]
        public string Title { get; set; }

        [LocalizedDisplayName("OutputPath"),
        LocalizedDescription("OutputPathDescription"),
        LocalizedCategory("General")]
        public string OutputPath { get; set; }

        [LocalizedDisplayName("Scale"),
        LocalizedDescription("ScaleDescription"),
        LocalizedCategory("General"),
        TypeConverter(typeof(ScaleStringConverter))]
        public double Scale { get; set; }

        [LocalizedCategory("General"),
        LocalizedDisplayName("PaletteFile"),
        LocalizedDescription("PaletteFileDescription")]
        public string PalettePath { get; set; }

        /// <summary>
        /// X and Y start as null; the conversion treats the model as placed only when both are set,
        /// and reads them in Projection.
        /// </summary>
        [LocalizedCategory("Position"),
        LocalizedDisplayName("CenterX"),
        LocalizedDescription("CenterXDescription")]
        public double? X { get; set; }

        [LocalizedCategory("Position"),
        LocalizedDisplayName("CenterY"),
        LocalizedDescription("CenterYDescription")]
        public double? Y { get; set; }

        [LocalizedCategory("Position"),
        LocalizedDisplayName("Projection"),
        LocalizedDescription("ProjectionDescription")]
        public Projection Projection { get; set; }

        [LocalizedCategory("Position"),
        LocalizedDisplayName("Altitude"),
        LocalizedDescription("AltitudeDescription")]
        public double Altitude { get; set; }

        [LocalizedCategory("Position"),
        LocalizedDisplayName("AltitudeUnits"),
        LocalizedDescription("AltitudeUnitsDescription")]
        public AltitudeUnits AltitudeUnits { get; set; }

        /// <summary>
        /// Hidden from the grid; the conversion dialog writes it for each file it finishes, and the
        /// import summary counts it afterwards.
        /// </summary>
        [Browsable(false)]
        public bool ConversionSucceded { get; set; }

        /// <summary>
        /// Returns just the file name, such as house.fbx, not the full path.
        /// </summary>
        public override string ToString()
        {
            return Path.GetFileName(InputPath);
        }

    }
}
