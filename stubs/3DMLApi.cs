// Stand-in for the 3DML converter library (namespace _3DML.Api), which no registry serves. It is a
// plain stand-in: it checks that the input is an FBX file and reads it through, reporting progress,
// but writes no mesh: its output is a text file that records what the conversion was given.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace _3DML.Api
{
    public enum AltitudeUnitTypeCode { Meter, Foot }

    public class _3DMLCreator
    {
        static readonly byte[] BinaryHeader = Encoding.ASCII.GetBytes("Kaydara FBX Binary  \0");
        static readonly byte[] AsciiHeader = Encoding.ASCII.GetBytes("; FBX ");

        string title, inputPath, palettePath;
        double x, y, altitude, scale;
        AltitudeUnitTypeCode altitudeUnits;
        volatile bool abortRequested;

        public event Action<double> OnProgress;
        public event Action<string> OnWarning;
        public event Action<string> OnError;
        public event Action OnFinished;

        public string ProjectionWKT { get; set; }

        /// <summary>
        /// Records the model to convert; options is not used by this stand-in.
        /// </summary>
        public void AddBIMDataSource(string title, string inputPath, double x, double y, double altitude, double scale,
                                     object options, AltitudeUnitTypeCode altitudeUnits, string palettePath)
        {
            this.title = title;
            this.inputPath = inputPath;
            this.x = x;
            this.y = y;
            this.altitude = altitude;
            this.scale = scale;
            this.altitudeUnits = altitudeUnits;
            this.palettePath = palettePath;
        }

        /// <summary>
        /// Converts on a background thread; OnFinished is raised once at the end, also after an
        /// error or RequestAbort.
        /// </summary>
        public void BeginCreation(string outputPath)
        {
            new Thread(() =>
            {
                try
                {
                    Create(outputPath);
                }
                catch (Exception e)
                {
                    OnError?.Invoke(e.Message);
                }
                OnFinished?.Invoke();
            }) { IsBackground = true }.Start();
        }

        public void RequestAbort()
        {
            abortRequested = true;
        }

        void Create(string outputPath)
        {
            using (var input = File.OpenRead(inputPath))
            {
                var header = new byte[BinaryHeader.Length];
                int read = input.Read(header, 0, header.Length);
                if (!StartsWith(header, read, BinaryHeader) && !StartsWith(header, read, AsciiHeader))
                {
                    OnError?.Invoke(inputPath + " is not an FBX file.");
                    return;
                }
                if (!string.IsNullOrEmpty(palettePath) && !File.Exists(palettePath))
                    OnWarning?.Invoke("The palette file " + palettePath + " does not exist.");

                using (var output = new StreamWriter(outputPath))
                {
                    output.WriteLine("3DML stand-in output");
                    var buffer = new byte[1 << 16];
                    long done = read;
                    while (!abortRequested && (read = input.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        done += read;
                        OnProgress?.Invoke((double)done / input.Length);
                    }
                    if (abortRequested)
                        return;
                    var c = CultureInfo.InvariantCulture;
                    output.WriteLine("Title=" + title);
                    output.WriteLine("Source=" + inputPath);
                    output.WriteLine("SourceSize=" + input.Length.ToString(c));
                    output.WriteLine("X=" + x.ToString("R", c));
                    output.WriteLine("Y=" + y.ToString("R", c));
                    output.WriteLine("Altitude=" + altitude.ToString("R", c));
                    output.WriteLine("AltitudeUnits=" + altitudeUnits);
                    output.WriteLine("Scale=" + scale.ToString("R", c));
                    output.WriteLine("Palette=" + palettePath);
                    output.WriteLine("ProjectionWKT=" + ProjectionWKT);
                }
            }
        }

        static bool StartsWith(byte[] data, int length, byte[] prefix)
        {
            if (length < prefix.Length)
                return false;
            for (int i = 0; i < prefix.Length; i++)
                if (data[i] != prefix[i])
                    return false;
            return true;
        }
    }
}
