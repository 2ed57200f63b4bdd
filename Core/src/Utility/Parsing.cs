using System.Globalization;

namespace Core.Utility
{
    public static class Parsing
    {
        /// <summary>
        /// Level and save files are read the same way on every machine.
        /// </summary>
        public static readonly CultureInfo Culture = CultureInfo.InvariantCulture;
    }
}
