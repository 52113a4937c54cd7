/*
 * Lists the two altitude units, each tagged with a localized display name.
 */
using ImportFBXTool.Properties;

namespace ImportFBXTool
{
    public enum AltitudeUnits
    {
        [LocalizedDisplayName("Meter")]
        Meter,
        [LocalizedDisplayName("Feet")]
        Feet,
    }
}
