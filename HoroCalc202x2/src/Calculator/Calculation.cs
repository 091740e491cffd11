using System.Runtime.InteropServices;
using static HoroCalc202x2.HoroCalc;

namespace HoroCalc202x2.Calculator
{
    /// <summary>
    /// The astronomical engine behind every chart. The astronomy comes from the Swiss Ephemeris
    /// (Debian's libswe2.0, libswe.so.2) in Moshier mode, so no data files are needed.
    /// Positions are read by PlanetEnu slot: 0 Ascendant ... 12 Pluto, 13 the ayanamsha and 14 to 25
    /// each planet one hour later (slot pl + 13). The constructor computes; Calculate() recomputes
    /// from the current BirthDetails.
    /// </summary>
    public class Calculation
    {
        /// <summary>
        /// Birth moment in local civil time and the place. Latitude and Longitude, signed decimal
        /// degrees (north and east positive), are the one source of the place; degrees, arc
        /// minutes and hemispheres are derived from them.
        /// </summary>
        public struct BirthDetailsStru
        {
            public int Day;
            public int Month;
            public int Year;
            public int Hours;
            public int Minutes;
            public int Seconds;
            /// <summary>Hours ahead of GMT, east positive (India 5.5).</summary>
            public double GMTDiff;
            public double Latitude;
            public double Longitude;
            public Gender Gender;

            public BirthDetailsStru(BirthDetailsStru other)
            {
                this = other;
            }

            public double Lati { get { return Latitude; } set { Latitude = value; } }
            public double Longi { get { return Longitude; } set { Longitude = value; } }
            public void SetLatitude(double value) { Latitude = value; }
            public void SetLongitude(double value) { Longitude = value; }

            // Whole degrees and arc minutes, without the sign; the sign is the hemisphere. A
            // negative degree value (the app's form) also makes the place south or west.
            public int LatDeg
            {
                get { return (int)Math.Abs(Latitude); }
                set { Latitude = (value < 0 || double.IsNegative(Latitude) ? -1 : 1) * (Math.Abs(value) + LatMT / 60.0); }
            }
            public double LatMT
            {
                get { return (Math.Abs(Latitude) - LatDeg) * 60.0; }
                set { Latitude = (double.IsNegative(Latitude) ? -1 : 1) * (LatDeg + value / 60.0); }
            }
            public LatitudeNorthSouth LatNS
            {
                get { return double.IsNegative(Latitude) ? LatitudeNorthSouth.South : LatitudeNorthSouth.North; }
                set { Latitude = (value == LatitudeNorthSouth.South ? -1 : 1) * Math.Abs(Latitude); }
            }
            public int LongDeg
            {
                get { return (int)Math.Abs(Longitude); }
                set { Longitude = (value < 0 || double.IsNegative(Longitude) ? -1 : 1) * (Math.Abs(value) + LongMT / 60.0); }
            }
            public double LongMT
            {
                get { return (Math.Abs(Longitude) - LongDeg) * 60.0; }
                set { Longitude = (double.IsNegative(Longitude) ? -1 : 1) * (LongDeg + value / 60.0); }
            }
            public LongitudeEastWest LongEW
            {
                get { return double.IsNegative(Longitude) ? LongitudeEastWest.West : LongitudeEastWest.East; }
                set { Longitude = (value == LongitudeEastWest.West ? -1 : 1) * Math.Abs(Longitude); }
            }

            public DateTime GetBirthDate()
            {
                return new DateTime(Year, Month, Day, Hours, Minutes, Seconds);
            }

            public void SetBirthDate(DateTime date)
            {
                Year = date.Year;
                Month = date.Month;
                Day = date.Day;
                Hours = date.Hour;
                Minutes = date.Minute;
                Seconds = date.Second;
            }
        }

        public BirthDetailsStru BirthDetails;
        public RahuMeanTrue RahuKetuMode { get; set; }
        public AyanamshName AyanType { get; set; }
        /// <summary>Ayanamsha in degrees when AyanType is Custom; Calculate() applies it.</summary>
        public double CustomAyanamshVal { get; set; }
        /// <summary>Local sidereal time, hours 0 to 24.</summary>
        public double SidTime { get; private set; }
        /// <summary>True obliquity of the ecliptic, degrees.</summary>
        public double Obliq { get; private set; }

        private readonly double[] _pos = new double[26];
        private readonly double[] _cusps = new double[13];

        public Calculation(BirthDetailsStru bd, RahuMeanTrue rahuKetuMode, AyanamshName ayan)
        {
            BirthDetails = bd;
            RahuKetuMode = rahuKetuMode;
            AyanType = ayan;
            Calculate();
        }

        /// <summary>
        /// Sidereal longitude 0-360 by slot; 13 is the ayanamsha, 14 to 25 the planet of slot - 13
        /// one hour later (not wrapped at 360, so the difference is the hourly motion).
        /// </summary>
        public double GetPlanetPos(PlanetEnu pl)
        {
            int i = (int)pl;
            return i >= 0 && i < _pos.Length ? _pos[i] : 0;
        }

        /// <summary>Sidereal longitude where bhava 1..12 begins (Sripati).</summary>
        public double GetBhavaBeginDeg(int bhava)
        {
            return _cusps[bhava];
        }

        public void Calculate()
        {
            double jd = JulDay();
            int flag = SEFLG_MOSEPH | SEFLG_SPEED | (AyanType == AyanamshName.Sayan ? 0 : SEFLG_SIDEREAL);
            var xx = new double[6];
            var ascmc = new double[10];
            lock (Engine)
            {
                SetSidMode(jd);
                for (int i = (int)PlanetEnu.Sun; i <= (int)PlanetEnu.Pluto; i++)
                {
                    if (i == (int)PlanetEnu.Ketu) continue;
                    Check(swe_calc_ut(jd, PlanetIpl(i), flag, xx, new byte[256]));
                    _pos[i] = xx[0];
                    _pos[i + 13] = xx[0] + xx[3] / 24.0;
                }
                _pos[(int)PlanetEnu.Ketu] = (_pos[(int)PlanetEnu.Rahu] + 180.0) % 360.0;
                _pos[(int)PlanetEnu.Ketu + 13] = _pos[(int)PlanetEnu.Ketu] + (_pos[(int)PlanetEnu.Rahu + 13] - _pos[(int)PlanetEnu.Rahu]);

                swe_houses_ex(jd, flag & ~SEFLG_SPEED, BirthDetails.Latitude, BirthDetails.Longitude, 'S', _cusps, ascmc);
                _pos[(int)PlanetEnu.Ascendant] = ascmc[0];

                double aya = 0;
                if (AyanType != AyanamshName.Sayan) Check(swe_get_ayanamsa_ex_ut(jd, SEFLG_MOSEPH, out aya, new byte[256]));
                _pos[(int)PlanetEnu.Ayanamsh] = aya;

                SidTime = ((swe_sidtime(jd) + BirthDetails.Longitude / 15.0) % 24.0 + 24.0) % 24.0;
                Check(swe_calc_ut(jd, SE_ECL_NUT, SEFLG_MOSEPH, xx, new byte[256]));
                Obliq = xx[0];
            }
        }

        /// <summary>Local time the planet rises on the calendar day of date. The place is the chart's own.</summary>
        public DateTime GetPlanetRiseTime(DateTime date, double latPacked, double longPacked, PlanetEnu pl)
        {
            return RiseSet(date, pl, SE_CALC_RISE);
        }

        /// <summary>Local time the planet sets on the calendar day of date. The place is the chart's own.</summary>
        public DateTime GetPlanetSetTime(DateTime date, double latPacked, double longPacked, PlanetEnu pl)
        {
            return RiseSet(date, pl, SE_CALC_SET);
        }

        /// <summary>Local sunrise on the birth date moved by dayOffset days.</summary>
        public DateTime GetSunriseTime(int dayOffset = 0)
        {
            return RiseSet(BirthDetails.GetBirthDate().AddDays(dayOffset), PlanetEnu.Sun, SE_CALC_RISE);
        }

        /// <summary>Sunset minus sunrise of the birth day.</summary>
        public TimeSpan DayDuration()
        {
            DateTime date = BirthDetails.GetBirthDate();
            return RiseSet(date, PlanetEnu.Sun, SE_CALC_SET) - RiseSet(date, PlanetEnu.Sun, SE_CALC_RISE);
        }

        /// <summary>
        /// The night around the birth: before sunrise, from the previous sunset to this sunrise;
        /// otherwise from this sunset to the next sunrise.
        /// </summary>
        public TimeSpan NightDuration()
        {
            DateTime date = BirthDetails.GetBirthDate();
            DateTime sunrise = RiseSet(date, PlanetEnu.Sun, SE_CALC_RISE);
            if (date < sunrise)
                return sunrise - RiseSet(date.AddDays(-1), PlanetEnu.Sun, SE_CALC_SET);
            return RiseSet(date.AddDays(1), PlanetEnu.Sun, SE_CALC_RISE) - RiseSet(date, PlanetEnu.Sun, SE_CALC_SET);
        }

        /// <summary>True when sunrise &lt;= birth &lt; sunset.</summary>
        public bool DayBirth()
        {
            DateTime date = BirthDetails.GetBirthDate();
            return RiseSet(date, PlanetEnu.Sun, SE_CALC_RISE) <= date && date < RiseSet(date, PlanetEnu.Sun, SE_CALC_SET);
        }

        private double JulDay()
        {
            var bd = BirthDetails;
            double hour = bd.Hours + bd.Minutes / 60.0 + bd.Seconds / 3600.0 - bd.GMTDiff;
            lock (Engine) return swe_julday(bd.Year, bd.Month, bd.Day, hour, SE_GREG_CAL);
        }

        // Rise or set (upper limb, with refraction) of the planet at the chart's place, searched
        // from local midnight of the date's calendar day; the result is local time. Throws when
        // it does not rise or set that day (polar day or night).
        private DateTime RiseSet(DateTime date, PlanetEnu pl, int rsmi)
        {
            var geopos = new double[] { BirthDetails.Longitude, BirthDetails.Latitude, 0 };
            var serr = new byte[256];
            double tret;
            int rc;
            lock (Engine)
            {
                double jd = swe_julday(date.Year, date.Month, date.Day, -BirthDetails.GMTDiff, SE_GREG_CAL);
                rc = swe_rise_trans(jd, PlanetIpl((int)pl), null, SEFLG_MOSEPH, rsmi, geopos, 0, 0, out tret, serr);
                if (rc == 0) return ToLocal(tret);
            }
            throw new InvalidOperationException(rc == -2 ? $"{pl} does not {(rsmi == SE_CALC_RISE ? "rise" : "set")} on {date:yyyy-MM-dd} here" : Error(serr));
        }

        private DateTime ToLocal(double jdUt)
        {
            swe_revjul(jdUt + BirthDetails.GMTDiff / 24.0, SE_GREG_CAL, out int y, out int m, out int d, out double h);
            return new DateTime(y, m, d).AddSeconds(Math.Round(h * 3600.0));
        }

        // Sets the process-wide sidereal mode; the caller holds the Engine lock.
        private void SetSidMode(double jd)
        {
            switch (AyanType)
            {
                case AyanamshName.Sayan: return;
                case AyanamshName.Custom: swe_set_sid_mode(SE_SIDM_USER, jd + swe_deltat(jd), CustomAyanamshVal); return;
                case AyanamshName.NCLahiri: swe_set_sid_mode(1, 0, 0); return;
                case AyanamshName.BVRaman: swe_set_sid_mode(3, 0, 0); return;
                case AyanamshName.KP: swe_set_sid_mode(5, 0, 0); return;
                case AyanamshName.FaganBradley: swe_set_sid_mode(0, 0, 0); return;
                case AyanamshName.ChandraHari: swe_set_sid_mode(35, 0, 0); return;
                case AyanamshName.Yukteshwar: swe_set_sid_mode(7, 0, 0); return;
                case AyanamshName.JNBhasin: swe_set_sid_mode(8, 0, 0); return;
            }
            throw new NotSupportedException($"Ayanamsha {AyanType} is not available in the Swiss Ephemeris");
        }

        private int PlanetIpl(int slot)
        {
            switch ((PlanetEnu)slot)
            {
                case PlanetEnu.Sun: return 0;
                case PlanetEnu.Moon: return 1;
                case PlanetEnu.Mercury: return 2;
                case PlanetEnu.Venus: return 3;
                case PlanetEnu.Mars: return 4;
                case PlanetEnu.Jupiter: return 5;
                case PlanetEnu.Saturn: return 6;
                case PlanetEnu.Uranus: return 7;
                case PlanetEnu.Neptune: return 8;
                case PlanetEnu.Pluto: return 9;
                case PlanetEnu.Rahu: return RahuKetuMode == RahuMeanTrue.TrueRahuKetu ? 11 : 10;
            }
            throw new ArgumentException($"{(PlanetEnu)slot} is not a body of the ephemeris");
        }

        private static void Check(int rc)
        {
            if (rc < 0) throw new InvalidOperationException("Swiss Ephemeris call failed");
        }

        private static string Error(byte[] serr)
        {
            return System.Text.Encoding.ASCII.GetString(serr).TrimEnd('\0');
        }

        #region Swiss Ephemeris (libswe.so.2)
        // The library keeps process-wide state (the sidereal mode among it): every call holds this lock.
        private static readonly object Engine = new object();
        private const string SWE = "libswe.so.2";
        private const int SE_GREG_CAL = 1;
        private const int SEFLG_MOSEPH = 4;
        private const int SEFLG_SPEED = 256;
        private const int SEFLG_SIDEREAL = 65536;
        private const int SE_ECL_NUT = -1;
        private const int SE_SIDM_USER = 255;
        private const int SE_CALC_RISE = 1;
        private const int SE_CALC_SET = 2;

        [DllImport(SWE)] private static extern double swe_julday(int year, int month, int day, double hour, int gregflag);
        [DllImport(SWE)] private static extern void swe_revjul(double tjd, int gregflag, out int year, out int month, out int day, out double hour);
        [DllImport(SWE)] private static extern int swe_calc_ut(double tjd_ut, int ipl, int iflag, [Out] double[] xx, [Out] byte[] serr);
        [DllImport(SWE)] private static extern void swe_set_sid_mode(int sid_mode, double t0, double ayan_t0);
        [DllImport(SWE)] private static extern int swe_get_ayanamsa_ex_ut(double tjd_ut, int iflag, out double daya, [Out] byte[] serr);
        [DllImport(SWE)] private static extern int swe_houses_ex(double tjd_ut, int iflag, double geolat, double geolon, int hsys, [Out] double[] cusps, [Out] double[] ascmc);
        [DllImport(SWE)] private static extern int swe_rise_trans(double tjd_ut, int ipl, string starname, int epheflag, int rsmi, double[] geopos, double atpress, double attemp, out double tret, [Out] byte[] serr);
        [DllImport(SWE)] private static extern double swe_sidtime(double tjd_ut);
        [DllImport(SWE)] private static extern double swe_deltat(double tjd);
        #endregion
    }
}
