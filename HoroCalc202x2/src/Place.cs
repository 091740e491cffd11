using static HoroCalc202x2.HoroCalc;

namespace HoroCalc202x2
{
    /// <summary>
    /// A place for the muhurtha search (Muhurtha.Builder.BuildRange): time zone and coordinates in
    /// degrees, arc minutes and hemisphere.
    /// </summary>
    public class Place
    {
        public double GMTDiff;
        public int LatDeg;
        public double LatMT;
        public LatitudeNorthSouth LatNS;
        public int LongDeg;
        public double LongMT;
        public LongitudeEastWest LongEW;
    }
}
