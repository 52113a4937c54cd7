// Stand-in for the 3D viewer's API (the namespace that Program.cs imports), a host program that is
// not rebuilt. Its settings come from the environment: VIEWER_<option name> holds an option's
// value (VIEWER_AltitudeAndDistance: 0 metres, anything else feet; 0 when unset) and
// VIEWER_TERRAIN_WKT the terrain's coordinate system (none when unset). A loaded layer is one line
// on the standard output.
using System;
using System.IO;

namespace TerraExplorerX
{
    public interface ISGWorld66
    {
        object GetOptionParam(string paramName);
        Terrain66 Terrain { get; }
        Creator66 Creator { get; }
    }

    public class SGWorld66Class : ISGWorld66
    {
        public Terrain66 Terrain { get; } = new Terrain66();
        public Creator66 Creator { get; } = new Creator66();

        public object GetOptionParam(string paramName)
        {
            int value;
            return int.TryParse(Environment.GetEnvironmentVariable("VIEWER_" + paramName), out value) ? value : 0;
        }
    }

    public class Terrain66
    {
        public CoordinateSystem66 CoordinateSystem { get; } = new CoordinateSystem66();
    }

    public class CoordinateSystem66
    {
        public string WellKnownText
        {
            get { return Environment.GetEnvironmentVariable("VIEWER_TERRAIN_WKT") ?? ""; }
        }
    }

    public class Creator66
    {
        public void CreateMeshLayerFromFile(string path, string groupId)
        {
            if (!File.Exists(path))
                throw new FileNotFoundException("The mesh layer file does not exist.", path);
            Console.WriteLine("Viewer: loaded mesh layer " + Path.GetFileNameWithoutExtension(path) + " from " + path);
        }
    }
}
