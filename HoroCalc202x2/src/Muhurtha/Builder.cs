/*
 * Turns an embedded XML catalogue of muhurtha definitions into scored Muhurtha objects. The static
 * constructor loads the catalogue once into MUHUXML. Build finds the definition matching a
 * requested type, creates one element object per listed factor for a given moment's
 * BasicAstroFactors, and totals the positive default scores into MaxScore. BuildRange walks a date
 * range at a fixed hour step inside a daily hour window and calls Build for each moment at one
 * place. Times of day are exchanged as hour plus minutes/100 (6.30 means 6:30), read by GetHours
 * and written by SetHours.
 */
using static HoroCalc202x2.HoroCalc;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

using System.Xml.Linq;

namespace HoroCalc202x2.Muhurtha {
    public static class Builder {

        #region static

        public const double DEFINTERVAL = 1.5;
        /// <summary>
        /// Assigned only in the static constructor and shared by every Build call.
        /// </summary>
        public static readonly XElement MUHUXML;

        /// <summary>
        /// Runs before the first use of Builder. If the named manifest resource is absent,
        /// GetManifestResourceStream returns null and the StreamReader constructor throws, so the
        /// type fails to initialise and every later Builder call throws
        /// TypeInitializationException.
        /// </summary>
        static Builder() {
            var assembly = Assembly.GetExecutingAssembly();
            var stream = assembly.GetManifestResourceStream("HoroCalc202x.muhurthas.xml");
            TextReader xml = new StreamReader(stream);
            MUHUXML = XElement.Load(xml);
        }

        #endregion static

        #region MUHURTHA

        /// <summary>
        /// The catalogue must hold a muhurtha element whose type attribute equals type.ToString()
        /// exactly, otherwise First throws InvalidOperationException. Each factor needs a type
        /// child, or reading .Value throws NullReferenceException. The T, D, N, L and M factors
        /// also need a values child of comma-separated integers.
        /// </summary>
        public static Muhurtha Build(Type type, BasicAstroFactors muhuBasics, List<BasicAstroFactors> people) {
            var muhurtha = new Muhurtha(muhuBasics);
            var muhu = MUHUXML.Elements("muhurtha").Where(el => (string)el.Attribute("type") == type.ToString()).First();

            // MaxScore restarts at zero and is rebuilt from the elements added below.
            muhurtha.MaxScore = 0;
            muhurtha.Type = type;
            muhurtha.Yogas = new MuhurthaYogas(muhuBasics);
            var children = muhu.Elements("factor");
            foreach (var child in children) {
                // Factor type strings are matched exactly and case-sensitively, so
                // "MarsTransitGirl" and "VenusTransitBoy" must keep their mixed case; unknown
                // strings fall to default and add nothing.
                switch (child.Element("type").Value) {
                    case "T":
                        var tithi = new Elements.Tithi(child.Element("values").Value.ToListInt(), muhuBasics);
                        muhurtha.Elements.Add(tithi);
                        break;
                    case "D":
                        var weekday = new Elements.Weekday(child.Element("values").Value.ToListDayOfWeek(), muhuBasics);
                        muhurtha.Elements.Add(weekday);
                        break;
                    case "N":
                        // The integers are cast straight to the Nakshatras enum here, and to Sign
                        // for lagna below, so the XML must use those enums' numeric values.
                        var nakshatra = new Elements.Nakshatra(child.Element("values").Value.ToListInt().ConvertAll(val => (Nakshatras)val), muhuBasics);
                        muhurtha.Elements.Add(nakshatra);
                        break;
                    case "L":
                        var lagna = new Elements.Lagna(child.Element("values").Value.ToListInt().ConvertAll(val => (Sign)val), muhuBasics);
                        muhurtha.Elements.Add(lagna);
                        break;
                    case "CHANDRA":
                        // people[0] is the chart compared against the moment, and the boy in the
                        // marriage factors. The girl-specific factors read people[1], so those
                        // definitions need at least two entries, or indexing throws
                        // ArgumentOutOfRangeException.
                        var moon = new Elements.MoonStrength(muhuBasics, people[0]);
                        muhurtha.Elements.Add(moon);
                        break;
                    case "TARA":
                        var tara = new Elements.TaraStrength(muhuBasics, people[0]);
                        muhurtha.Elements.Add(tara);
                        break;
                    case "M":
                        var month = new Elements.MonthSolar(child.Element("values").Value.ToListInt(), muhuBasics);
                        muhurtha.Elements.Add(month);
                        break;
                    case "UTTARAYAN":
                        var uttarayan = new Elements.Uttarayan(muhuBasics);
                        muhurtha.Elements.Add(uttarayan);
                        break;
                    case "BHADRA":
                        // Bhadra receives only the tithi number cast to the Tithi enum, not the
                        // full astro factors.
                        var bhadra = new Elements.Bhadra((HoroCalc.Tithi)muhuBasics.TithiNum);
                        muhurtha.Elements.Add(bhadra);
                        break;
                    case "RAHUMUKH":
                        var rahumukh = new Elements.Rahumukh(muhuBasics);
                        muhurtha.Elements.Add(rahumukh);
                        break;
                    case "EARTHSLEEPING":
                        var earSle = new Elements.EarthSleeping(muhuBasics);
                        muhurtha.Elements.Add(earSle);
                        break;
                    case "JUPVENCOMBUST":
                        var jupVencomb = new Elements.JupVenCombust(muhuBasics);
                        muhurtha.Elements.Add(jupVencomb);
                        break;
                    case "LAGNASHUDDHI":
                        var lagnaShu = new Elements.LagnaShuddhi(muhuBasics);
                        muhurtha.Elements.Add(lagnaShu);
                        break;
                    case "HARISHAYAN":
                        var hayan = new Elements.Harishayan(muhuBasics);
                        muhurtha.Elements.Add(hayan);
                        break;
                    case "LATTA":
                        var latta = new ElementsMarriage.Latta(muhuBasics);
                        muhurtha.Elements.Add(latta);
                        break;
                    case "PAAT":
                        var paat = new ElementsMarriage.Paat(muhuBasics);
                        muhurtha.Elements.Add(paat);
                        break;
                    case "YUTI":
                        var yuti = new ElementsMarriage.Yuti(muhuBasics);
                        muhurtha.Elements.Add(yuti);
                        break;
                    case "VEDHA":
                        var vedha = new ElementsMarriage.Vedha(muhuBasics);
                        muhurtha.Elements.Add(vedha);
                        break;
                    case "JAMITRA":
                        var jamitra = new ElementsMarriage.Jamitra(muhuBasics);
                        muhurtha.Elements.Add(jamitra);
                        break;
                    case "MRITYUPANCHAK":
                        var mrityuPan = new ElementsMarriage.MrityuPanchak(muhuBasics);
                        muhurtha.Elements.Add(mrityuPan);
                        break;
                    case "EKARGALA":
                        var ekargala = new ElementsMarriage.Ekargala(muhuBasics);
                        muhurtha.Elements.Add(ekargala);
                        break;
                    case "UPAGRAHA":
                        var upagraha = new ElementsMarriage.Upagraha(muhuBasics);
                        muhurtha.Elements.Add(upagraha);
                        break;
                    case "KRANTISAMYA":
                        var kranti = new ElementsMarriage.KrantiSamya(muhuBasics);
                        muhurtha.Elements.Add(kranti);
                        break;
                    case "DAGDHATITHI":
                        var dagdhaTithi = new ElementsMarriage.DagdhaTithi(muhuBasics);
                        muhurtha.Elements.Add(dagdhaTithi);
                        break;
                    case "KHARMAAS":
                        var kharmaas = new ElementsMarriage.KharMaas(muhuBasics);
                        muhurtha.Elements.Add(kharmaas);
                        break;
                    case "VISHWABALA":
                        var vishwabala = new ElementsMarriage.VishwaBala(muhuBasics);
                        muhurtha.Elements.Add(vishwabala);
                        break;
                    case "TRIBALABOY":
                        var tribala = new ElementsMarriage.TribalaShuddhiBoy(muhuBasics, people[0]);
                        muhurtha.Elements.Add(tribala);
                        break;
                    case "TRIBALAGIRL":
                        var tribalaGirl = new ElementsMarriage.TribalaShuddhiGirl(muhuBasics, people[1]);
                        muhurtha.Elements.Add(tribalaGirl);
                        break;
                    case "SUNTRANSIT":
                        var sunTransit = new Elements.SunTransit(muhuBasics, people[0]);
                        muhurtha.Elements.Add(sunTransit);
                        break;
                    case "MARSTRANSIT": //boy transit
                        var marsTransit = new Elements.MarsTransit(muhuBasics, people[0]);
                        muhurtha.Elements.Add(marsTransit);
                        break;
                    case "JUPTRANSIT":
                        var jupTransit = new Elements.JupiterTransit(muhuBasics, people[0]);
                        muhurtha.Elements.Add(jupTransit);
                        break;
                    case "MERTRANSIT":
                        var merTransit = new Elements.MercuryTransit(muhuBasics, people[0]);
                        muhurtha.Elements.Add(merTransit);
                        break;
                    case "VENTRANSIT":
                        var venTransit = new Elements.VenusTransit(muhuBasics, people[0]);
                        muhurtha.Elements.Add(venTransit);
                        break;
                    case "VISHDAY":
                        // Both times use the hour + minute/100 encoding of GetHours: sunrise at
                        // 6:45 becomes 6.45 and a moment at 14:05 becomes 14.05, and VishGhatiDay
                        // gets them in that form together with the moment's weekday.
                        var sunrise = muhuBasics.SunriseTime.Hour + muhuBasics.SunriseTime.Minute / 100.0;
                        var moment = muhuBasics.CalcBase.BirthDetails.GetBirthDate();
                        var time = moment.Hour + moment.Minute / 100.0;
                        var vish = new Elements.VishGhatiDay(sunrise, muhuBasics.CalcBase.BirthDetails.GetBirthDate().DayOfWeek, time);
                        muhurtha.Elements.Add(vish);
                        break;
                    case "VISHTITHI":
                        var vishTithi = new Elements.VishGhatiTithi(muhuBasics);
                        muhurtha.Elements.Add(vishTithi);
                        break;
                    case "JOURNEYDIR":
                        var journeyDir = new Elements.JourneyDir(muhuBasics);
                        muhurtha.Elements.Add(journeyDir);
                        break;
                    case "MarsTransitGirl":
                        var marsTransitGirl = new Elements.MarsTransitGirl(muhuBasics, people[1]);
                        muhurtha.Elements.Add(marsTransitGirl);
                        break;
                    case "VenusTransitBoy":
                        var venTransitBoy = new Elements.VenusTransitBoy(muhuBasics, people[0]);
                        muhurtha.Elements.Add(venTransitBoy);
                        break;

                    default:
                        break;
                }
            }

            // Only positive DEFSCORE values count toward MaxScore; factors with zero or negative
            // defaults still stay in Elements.
            foreach (var factor in muhurtha.Elements) {
                if (factor.DEFSCORE > 0) {
                    muhurtha.MaxScore += factor.DEFSCORE;
                }
            }

            return muhurtha;
        }

        /// <summary>
        /// Splits on commas and parses each piece with Convert.ToInt32, so surrounding spaces are
        /// accepted, but an empty piece (from a trailing comma or an empty values element) throws
        /// FormatException.
        /// </summary>
        private static List<int> ToListInt(this string val) {
            var split = val.Split(',');
            var list = new List<int>();
            foreach (var item in split) {
                list.Add(Convert.ToInt32(item));
            }
            return list;
        }

        private static List<DayOfWeek> ToListDayOfWeek(this string val) {
            var split = val.Split(',');
            var list = new List<DayOfWeek>();
            foreach (var item in split) {
                // The cast binds before the subtraction, so the stored numbers are 1-based from
                // Sunday: 1 becomes DayOfWeek.Sunday (0) and 7 becomes Saturday (6).
                list.Add((DayOfWeek)Convert.ToInt32(item) - 1);
            }
            return list;
        }

        /// <summary>
        /// startHour and endHour use the hour + minute/100 encoding, while intervalHours is a real
        /// number of hours passed to AddHours. Example: startHour 6.30, endHour 18.00 and a
        /// 1.5-hour step give 6:30, 8:00 … 17:00; 18:30 passes endHour, so the walk jumps to 6:30
        /// the next day. This repeats until the time passes end. intervalHours must be positive, or
        /// the loop never advances, and one Muhurtha is returned per visited moment, in time order.
        /// </summary>
        public static List<Muhurtha> BuildRange(Type type, Place place, List<BasicAstroFactors> people, DateTime start, DateTime end, double intervalHours, RahuMeanTrue rahuM, AyanamshName ayan, double startHour, double endHour) {
            var muhurthas = new List<Muhurtha>();

            var time = start;
            // Snaps the first moment to startHour on start's date, which can move it earlier than
            // start.
            if (time.GetHours() != startHour) {
                time = time.SetHours(startHour);
            }
            while (time <= end) {
                // Only the place and the moment vary between iterations; gender is fixed to Male
                // for every computed chart.
                var muhuStru = new Calculator.Calculation.BirthDetailsStru {
                    GMTDiff = place.GMTDiff,
                    LatDeg = place.LatDeg,
                    LatMT = place.LatMT,
                    LatNS = place.LatNS,
                    LongDeg = place.LongDeg,
                    LongEW = place.LongEW,
                    LongMT = place.LongMT,
                    Gender = Gender.Male
                };
                muhuStru.SetBirthDate(time);
                var muhuBasics = new BasicAstroFactors(new Calculator.Calculation(muhuStru, rahuM, ayan));
                var muhu = Build(type, muhuBasics, people);

                muhurthas.Add(muhu);
                time = time.AddHours(intervalHours);

                // Once the stepped time passes endHour, the walk resumes at startHour on the
                // following day, skipping the hours outside the window.
                if (time.GetHours() > endHour) {
                    time = time.AddDays(1.0).SetHours(startHour);
                }
            }

            return muhurthas;
        }
        #endregion MUHURTHA

        /// <summary>
        /// Returns hour + minute/100, not decimal hours: 14:45 gives 14.45, and seconds are
        /// ignored.
        /// </summary>
        public static double GetHours(this DateTime dt) {
            return dt.Hour + dt.Minute / 100.0;
        }

        /// <summary>
        /// Reverses GetHours on the same date: 6.30 gives 6:30. The ceiling matters because (6.30 −
        /// 6) × 100 comes out as 29.999… in floating point. The result keeps the date and seconds
        /// but drops milliseconds, and its Kind is Unspecified.
        /// </summary>
        public static DateTime SetHours(this DateTime dt, double hour) {
            var h = (int)hour;
            var m = (int)Math.Ceiling((hour - h) * 100.0);
            if (m > 59) {
                m = (m / 60) * 100;
            }
            dt = new DateTime(dt.Year, dt.Month, dt.Day, h, m, dt.Second);
            return dt;
        }
    }
}
