/*
 * Upagraha returns a longitude for each point in its Upagrahas enum through GetLongi, which hands
 * each value to a property of its own. UpaCalcu serves the time-based points: from sunrise, the
 * day and night lengths and the weekday it finds a moment inside the birth day or night. It then
 * runs a second Calculation for that moment and returns that chart's Ascendant. Pranapada instead
 * moves the Sun's longitude by the share of the sunrise-to-sunrise span that had passed at birth,
 * plus a base set by the Sun's sign class. Both read the birth calculation in _calc, and Pranapada
 * also reads the Sun from _basics. The remaining enums name the categories used across HoroCalc.
 */
using System;

namespace HoroCalc202x2
{
    public partial class HoroCalc
    {
        public partial class Upagraha
        {
            /// <summary>
            /// Values run from 1 to 18, and GetLongi sends each one to a property of the same
            /// meaning; any other value cast to this type yields 0.
            /// </summary>
            public enum Upagrahas { Dhuma = 1, Vyatipata = 2, Parivesha = 3, Indrachapa = 4, Upaketu = 5, Bhukampa = 6,
                Ulka = 7, BrahmaDanda = 8, Dhwaja = 9, KalaBela = 10, Paridhi = 11,
                Mrityu = 12, ArdhaPrahara = 13, YamaKantaka = 14, Kodanda = 15,
                Gulika = 16, Mandi = 17, Pranapada = 18 };
            /// <summary>
            /// In UpaCalcu, Kalidasa_Arambha adds one to the part index and later steps back one
            /// eighth of the period, so the moment lands at a part's start; Parashara_Anta uses the
            /// index unchanged as the number of eighths elapsed.
            /// </summary>
            public enum Mode { Kalidasa_Arambha = 1, Parashara_Anta = 2 };        

            /// <summary>
            /// Returns the Ascendant of a chart cast at a moment inside the birth day or night.
            /// That day or night is split into eight equal parts, and dayBirthStart (nightBirthStart
            /// by night) selects the part, shifted by the birth weekday. Only the moment differs from
            /// the birth chart: place, time zone, node mode and ayanamsha are carried over.
            /// </summary>
            private double UpaCalcu(Int32 dayBirthStart, Int32 nightBirthStart)
            {
                // Starts as DateTime's default value; each switch below has a case for all seven
                // DayOfWeek values, so it is always overwritten before use.
                System.DateTime partMoment = new System.DateTime();
                System.DateTime periodStart = _calc.GetSunriseTime();
                // Day and night lengths in seconds; one part is an eighth of whichever applies to
                // the birth.
                double dayBirthSec = _calc.DayDuration().TotalSeconds;
                double nightBirthSec = _calc.NightDuration().TotalSeconds;
                // The weekday comes from the birth's calendar date, not from sunrise, so the night
                // branch may have to step it back one day.
                System.DayOfWeek weekday = _calc.BirthDetails.GetBirthDate().DayOfWeek;
                // Day-part index, one higher in Arambha mode; the one-part step back after the
                // switches cancels that shift. Example: dayBirthStart 2 gives 3.
                Double partIndex = Convert.ToDouble(dayBirthStart) + (_mode == Mode.Kalidasa_Arambha ? 1 : 0);
                if (_calc.DayBirth())
                {
                    // Sunday uses the index directly, while every other weekday first subtracts
                    // its DayOfWeek number (Monday 1 to Saturday 6) and passes the result through
                    // Functions.Expunger with 7. The (int) cast truncates each offset to whole
                    // seconds.
                    switch (weekday)
                    {
                        case DayOfWeek.Sunday:
                            // Worked case: a 12-hour day (43200 s) and index 3 give 43200 × 3/8 =
                            // 16200 s, 4 h 30 min after sunrise. In Arambha mode with
                            // dayBirthStart 2, the later step back of 5400 s leaves 3 h.
                            partMoment = periodStart.Add(new TimeSpan(0, 0, (int)(dayBirthSec * (partIndex / 8))));
                            break;
                        case DayOfWeek.Monday:
                            partMoment = periodStart.Add(new TimeSpan(0, 0, (int)(dayBirthSec * (Functions.Expunger<Double>(partIndex - 1D, 7D) / 8))));
                            break;
                        case DayOfWeek.Tuesday:
                            partMoment = periodStart.Add(new TimeSpan(0, 0, (int)(dayBirthSec * (Functions.Expunger<Double>(partIndex - 2D, 7D) / 8))));
                            break;
                        case DayOfWeek.Wednesday:
                            partMoment = periodStart.Add(new TimeSpan(0, 0, (int)(dayBirthSec * (Functions.Expunger<Double>(partIndex - 3D, 7D) / 8))));
                            break;
                        case DayOfWeek.Thursday:
                            partMoment = periodStart.Add(new TimeSpan(0, 0, (int)(dayBirthSec * (Functions.Expunger<Double>(partIndex - 4D, 7D) / 8))));
                            break;
                        case DayOfWeek.Friday:
                            partMoment = periodStart.Add(new TimeSpan(0, 0, (int)(dayBirthSec * (Functions.Expunger<Double>(partIndex - 5D, 7D) / 8))));
                            break;
                        case DayOfWeek.Saturday:
                            partMoment = periodStart.Add(new TimeSpan(0, 0, (int)(dayBirthSec * (Functions.Expunger<Double>(partIndex - 6D, 7D) / 8))));
                            break;
                    }
                }
                else
                {
                    // The night is counted from its sunset with the night index; a birth before
                    // sunrise belongs to the night of the previous weekday.
                    partIndex = Convert.ToDouble(nightBirthStart) + (_mode == Mode.Kalidasa_Arambha ? 1 : 0);
                    // Before sunrise, (int + 6) % 7 moves to the previous weekday (Sunday 0
                    // becomes Saturday 6), and the night starts one night length before sunrise.
                    // Otherwise the night starts one day length after sunrise.
                    if (_calc.BirthDetails.GetBirthDate() < periodStart) { weekday = (DayOfWeek)(((int)weekday + 6) % 7); periodStart = periodStart.AddSeconds(-nightBirthSec); }
                    else periodStart = periodStart.AddSeconds(dayBirthSec);
                    // Uses the same weekday shift as the day branch, but counts night seconds from
                    // the start chosen above, and Sunday's index also passes through Expunger
                    // here.
                    switch (weekday)
                    {
                        case DayOfWeek.Sunday:
                            partMoment = periodStart.Add(new TimeSpan(0, 0, (int)(nightBirthSec * (Functions.Expunger<Double>(partIndex, 7D) / 8))));
                            break;
                        case DayOfWeek.Monday:
                            partMoment = periodStart.Add(new TimeSpan(0, 0, (int)(nightBirthSec * (Functions.Expunger<Double>(partIndex - 1D, 7D) / 8))));
                            break;
                        case DayOfWeek.Tuesday:
                            partMoment = periodStart.Add(new TimeSpan(0, 0, (int)(nightBirthSec * (Functions.Expunger<Double>(partIndex - 2D, 7D) / 8))));
                            break;
                        case DayOfWeek.Wednesday:
                            partMoment = periodStart.Add(new TimeSpan(0, 0, (int)(nightBirthSec * (Functions.Expunger<Double>(partIndex - 3D, 7D) / 8))));
                            break;
                        case DayOfWeek.Thursday:
                            partMoment = periodStart.Add(new TimeSpan(0, 0, (int)(nightBirthSec * (Functions.Expunger<Double>(partIndex - 4D, 7D) / 8))));
                            break;
                        case DayOfWeek.Friday:
                            partMoment = periodStart.Add(new TimeSpan(0, 0, (int)(nightBirthSec * (Functions.Expunger<Double>(partIndex - 5D, 7D) / 8))));
                            break;
                        case DayOfWeek.Saturday:
                            partMoment = periodStart.Add(new TimeSpan(0, 0, (int)(nightBirthSec * (Functions.Expunger<Double>(partIndex - 6D, 7D) / 8))));
                            break;
                    }
                }
                // Arambha's index is a part's start: the end of that part (index + 1, which Expunger
                // keeps in 1..7) less one part, so a start that wraps to 0 is sunrise (sunset) itself.
                if (_mode == Mode.Kalidasa_Arambha) partMoment = partMoment.AddSeconds(-(_calc.DayBirth() ? dayBirthSec : nightBirthSec) / 8);

                // Only latitude, longitude and GMT difference are taken from the birth details;
                // the date is replaced by the computed part moment.
                var s = new Calculator.Calculation.BirthDetailsStru();
                s.SetBirthDate(partMoment);
                s.Lati = _calc.BirthDetails.Lati;
                s.Longi = _calc.BirthDetails.Longi;
                s.GMTDiff = _calc.BirthDetails.GMTDiff;

                // A separate Calculation keeps _calc's birth positions as they are, with the same
                // Rahu/Ketu mode and ayanamsha; Calculate runs before the Ascendant is read from
                // it.
                Calculator.Calculation calc = new Calculator.Calculation(s, _calc.RahuKetuMode, _calc.AyanType);
                calc.Calculate();
                return calc.GetPlanetPos(PlanetEnu.Ascendant);
            }

            /// <summary>
            /// Each call reads the matching property again; Pranapada, for one, works its value out
            /// afresh from the sunrise times on every read. Values outside the enum fall to the
            /// default case and return 0.
            /// </summary>
            public double GetLongi(Upagrahas upagraha)
            {
                switch (upagraha)
                {
                    case Upagrahas.Dhuma:
                        return Dhuma;
                    case Upagrahas.Vyatipata:
                        return Vyatipata;
                    case Upagrahas.Parivesha:
                        return Parivesha;
                    case Upagrahas.Indrachapa:
                        return Indrachapa;
                    case Upagrahas.Upaketu:
                        return Upaketu;
                    case Upagrahas.Bhukampa:
                        return Bhukampa;
                    case Upagrahas.Ulka:
                        return Ulka;
                    case Upagrahas.BrahmaDanda:
                        return BrahmaDanda;
                    case Upagrahas.Dhwaja:
                        return Dhwaja;
                    case Upagrahas.KalaBela:
                        return Kalabela;
                    case Upagrahas.Paridhi:
                        return Paridhi;
                    case Upagrahas.Mrityu:
                        return Mrityu;
                    case Upagrahas.ArdhaPrahara:
                        return ArdhaPrahara;
                    case Upagrahas.YamaKantaka:
                        return YamaKantaka;
                    case Upagrahas.Kodanda:
                        return Kodanda;
                    case Upagrahas.Gulika:
                        return Gulika;
                    case Upagrahas.Mandi:
                        return Mandi;
                    case Upagrahas.Pranapada:
                        return Pranapada;
                    default:
                        return 0D;
                }
            }

            /// <summary>
            /// Sun's longitude plus an offset that grows with the time elapsed since the last
            /// sunrise, plus a base chosen by the Sun's sign class.
            /// </summary>
            public double Pranapada
            {
                get
                {                    
                    System.DateTime dawnBirth = _calc.GetSunriseTime();
                    System.DateTime dateTimeBirth = _calc.BirthDetails.GetBirthDate();
                    System.DateTime dateTimeBirthNextDay = _calc.GetSunriseTime(+1);
                    System.DateTime dateTimeBirthPrevDay = _calc.GetSunriseTime(-1);
                    System.TimeSpan birthDuration;
                    // Only times of day are compared, so the dates are ignored; a birth at exactly
                    // sunrise's time of day takes the else branch and is measured from the
                    // previous sunrise.
                    if (dateTimeBirth.TimeOfDay > dawnBirth.TimeOfDay)
                    {
                        // After sunrise, the span runs from this sunrise to the next one.
                        birthDuration = dateTimeBirthNextDay.Subtract(dawnBirth);
                    }
                    else
                    {
                        // Before sunrise, the span is the previous sunrise to this one, so the
                        // elapsed time below and the span describe the same sunrise-to-sunrise
                        // stretch.
                        birthDuration = dawnBirth.Subtract(dateTimeBirthPrevDay);
                    }

                    System.TimeSpan birthTimeDuration;
                    if (dateTimeBirth.TimeOfDay > dawnBirth.TimeOfDay)
                    {
                        birthTimeDuration = dateTimeBirth.TimeOfDay.Subtract(dawnBirth.TimeOfDay);
                    }
                    else
                    {
                        birthTimeDuration = dateTimeBirth.Subtract(dateTimeBirthPrevDay);
                    }
                    // The elapsed share times 4 runs from 0 to 4 across the span before
                    // Functions.Expunger12, and 30 degrees are then applied per unit. Example: 6 h
                    // into a 24 h span gives 0.25 × 4 = 1.
                    double offsetDegrees = Functions.Expunger12<double>(birthTimeDuration.TotalSeconds / birthDuration.TotalSeconds * 4) * 30D;
                    double longi = 0D;
                    // Chara adds no base, Sthira adds 240 and any other class (Ubhaya) adds 120.
                    // Example: Sun at 100°, Sthira, offset 30 gives 370 before
                    // Functions.Expunger360.
                    if (_basics.GetSignClass(PlanetEnu.Sun) == SignClass.Chara)
                    {
                        longi = Functions.Expunger360<double>(_basics.GetPlanetPos(PlanetEnu.Sun) + offsetDegrees);
                    }
                    else if (_basics.GetSignClass(PlanetEnu.Sun) == SignClass.Sthira)
                    {
                        longi = Functions.Expunger360<double>(_basics.GetPlanetPos(PlanetEnu.Sun) + (offsetDegrees) + 240D);
                    }
                    else
                    {
                        longi = Functions.Expunger360<double>(_basics.GetPlanetPos(PlanetEnu.Sun) + (offsetDegrees) + 120D);
                    }
                    return longi;
                }
            }

        }

        /// <summary>
        /// None is 0 for no aspect, and the named aspects take 1 to 11.
        /// </summary>
        public enum AspectDegree { None = 0, Conjunction = 1, Opposition = 2, Square = 3, Trine = 4, Sextile = 5,
            Sesquiquadrate = 6, SemiSquare = 7, Quincunx = 8, SemiSextile = 9, Quintile = 10, BiQuintile = 11 };
        /// <summary>
        /// None is 12, so no state takes 11.
        /// </summary>
        public enum Avastha10 { Deepta = 1, Swastha = 2, Harshita = 3, Shanta = 4, Shakta = 5, Peedita = 6,
            Bheeta = 7, Vikala = 8, Khala = 9, Deena = 10, None = 12 };
        /// <summary>
        /// As in the other Avastha enums, None takes the value after the last state, here 13.
        /// </summary>
        public enum Avastha12 { Shayan = 1, Upaveshana = 2, Netrapani = 3, Prakashana = 4, Gamana = 5, Agamana = 6,
            Sabhastha = 7, Agam = 8, Bhojana = 9, Nrityalipsa = 10, Koutaka = 11, Nidra = 12, None = 13 };
        public enum Avastha3 { Jagrata = 1, Swapna = 2, Supta = 3, None = 4 };
        public enum Avastha5 { Baala = 1, Kumar = 2, Yuva = 3, Vriddha = 4, Mrita = 5, None = 6 };
        public enum Avastha6 { Garvita = 1, Mudita = 2, Lajjita = 3, Kshudita = 4, Trishita = 5, Kshobhit = 6, None = 7 };
        public enum Avastha9 { Deepta = 1, Swastha = 2, Pramudita = 3, Shanta = 4, Deena = 5, Dhukhita = 6,
            Vikal = 7, Khala = 8, Kupita = 9, None = 10 };
        /// <summary>
        /// Custom closes the list at 16.
        /// </summary>
        public enum AyanamshName { NCLahiri = 1, BVRaman = 2, KP = 3, Manu = 4, FaganBradley = 5, Sepharial = 6,
            ChandraHari = 7, DevaDatta = 8, Newcombe = 9, Agena = 10, Yukteshwar = 11, Sayan = 12,
            MODNCL = 13, JNBhasin = 14, Vakya = 15, Custom = 16 };
        /// <summary>
        /// Unlike the Avastha enums, None here is 0.
        /// </summary>
        public enum Baana { Roga = 1, Agni = 2, Nripa = 3, Chora = 4, Mrityu = 5, None = 0 };
        public enum CalculationMode { North = 1, South = 2 };
        public enum Chogadia { Udveg = 1, Chara = 2, Laabh = 3, Amrit = 4, Kaal = 5, Shubh = 6, Rog = 7 };
        public enum DeclinationClass { Equator = 0, North = 1, South = 2 };
        public enum DirRetro { Direct = 1, Retrograde = 2 };
        public enum Direction { East = 1, West = 2, North = 3, South = 4, Middle = 5, NorthWest = 6,
            NorthEast = 7, SouthWest = 8, SouthEast = 9 };
        public enum Element { Fire = 1, Earth = 2, Air = 3, Water = 4 };
        /// <summary>
        /// The values do not follow the declaration order: Maa and Mo are 10 and 11 while Tay is
        /// 12, so numeric casts go by value.
        /// </summary>
        public enum FirstLetters { Chu = 1, Li = 2, Aa = 3, O = 4, Vay = 5, Koo = 6, Kay = 7, Hoo = 8, Dee = 9,
            Tay = 12, Maa = 10, Mo = 11, Pu = 13, Pay = 14, Ru = 15, Thee = 16, Naa = 17, No = 18,
            Yay = 19, Bu = 20, Bay = 21, Ju = 22, Go = 23, Saa = 24, Say = 25, Du = 26, De = 27 };
        public enum Gana { Deva = 1, Manushya = 2, Rakshasha = 3 };
        public enum Gender { Male = 1, Female = 2, Neutral = 3 };
        public enum Hora { Sun = 1, Venus = 2, Mercury = 3, Moon = 4, Saturn = 5, Jupiter = 6, Mars = 7 };
        public enum House { First = 1, Second = 2, Third = 3, Fourth = 4, Fifth = 5, Sixth = 6, Seventh = 7,
            Eighth = 8, Ninth = 9, Tenth = 10, Eleventh = 11, Twelfth = 12 };
        public enum HouseTypes { Angle = 1, Succedent = 2, Cadent = 3 };
        public enum KarakaAshta { Atma = 1, Amatya = 2, Bhratri = 3, Matri = 4, Pitra = 5, Putra = 6,
            Gnati = 7, Dara = 8, None = 0 };
        public enum KarakaSapta { Atma = 1, Amatya = 2, Bhratri = 3, Matri = 4, Putra = 5, Gnati = 6,
            Dara = 7, None = 0 };
        /// <summary>
        /// The members are declared in a different order from their values, which run from Bava 1
        /// to Kimstughna 11; numeric casts go by value.
        /// </summary>
        public enum Karan { Shakuni = 8, Chatushpada = 9, Vishti = 7, Vanija = 6, Garija = 5, Tatika = 4,
            Kaulava = 3, Balava = 2, Naga = 10, Kimstughna = 11, Bava = 1 };
        public enum KundliVargas { Lagna = 1, Hora = 2, Drekkana = 3, Chaturthamsha = 4, Saptamsha = 5,
            Navamsha = 6, Dashamamsha = 7, DwaDashamamsha = 8, Shodashmasha = 9, Vimshamsha = 10,
            Chaturvimshamsha = 11, Saptvimshamsha = 12, Trimshamsha = 13, Khavedamsha = 14,
            Akshavedamsha = 15, Shashtiamsha = 16, Ekadashamsha = 17, Panchamamsha = 18, Ashtamamsha = 19 };
        public enum LatitudeNorthSouth { North = 1, South = 2 };
        public enum LongitudeEastWest { East = 1, West = 2 };
        public enum Manglik { Present = 1, NotPresent = 2, Cancelled = 3 };
        public enum MarriageKutas { None = 0, Varna = 1, Vashya = 2, Tara = 3, Yoni = 4, GrahaMaitri = 5,
            Gana = 6, Rashi = 7, Nadi = 8, Rajju = 9, Mahendra = 10, StreeDeergh = 11, Vedha = 12 };
        public enum Nadi { Aadi = 1, Madhya = 2, Anta = 3 };
        public enum NadiPada { Aadi = 1, Madhya = 2, Anta = 3 };
        /// <summary>
        /// Abhijit comes as 28, after the 27 others.
        /// </summary>
        public enum Nakshatras { Ashwini = 1, Bharani = 2, Krittika = 3, Rohini = 4, MrigShiras = 5, Aridra = 6,
            Punarvasu = 7, Pushya = 8, Ashlesha = 9, Magha = 10, PurvaPhalguni = 11, UttaraPhalguni = 12,
            Hasta = 13, Chitra = 14, Swati = 15, Vishaka = 16, Anuradha = 17, Jyestha = 18, Mula = 19,
            Purvashada = 20, Uttarashada = 21, Shravana = 22, Dhanistha = 23, Shatbhisha = 24,
            PurvaBhadrapad = 25, UttaraBhadrapad = 26, Revati = 27, Abhijit = 28 };
        public enum Paya { Gold = 1, Silver = 2, Copper = 3, Iron = 4 };
        /// <summary>
        /// Matches PlanetEnu value for value (Asc and Ascendant 0 through Ayan and Ayanamsh 13,
        /// None 100), so a cast between the two keeps the same body.
        /// </summary>
        public enum PlanetAbb { Ayan = 13, Asc = 0, Sun = 1, Mer = 2, Ven = 3, Mar = 4, Jup = 5, Sat = 6,
            Moon = 7, Rah = 8, Ket = 9, Ura = 10, Nep = 11, Plu = 12, None = 100 };
        /// <summary>
        /// Ascendant is 0, and UpaCalcu reads it from its second chart; None is 100, well outside
        /// the 0 to 13 range of the bodies.
        /// </summary>
        public enum PlanetEnu { Ayanamsh = 13, Ascendant = 0, Sun = 1, Mercury = 2, Venus = 3, Mars = 4,
            Jupiter = 5, Saturn = 6, Moon = 7, Rahu = 8, Ketu = 9, Uranus = 10, Neptune = 11, Pluto = 12, None = 100 };
        public enum PlanetPlacementState { Normal = 1, Exalted = 2, Debilitated = 3, OwnHouse = 4,
            InFriendHouse = 5, InEnemyHouse = 6, Neutral = 7, InOwnHouse = 8 };
        /// <summary>
        /// Normal is 0, so the sign of the value tells strong (positive) from weak (negative).
        /// </summary>
        public enum PlanetStrength { Very_Strong = 1, Strong = 2, Normal = 0, Weak = -1, Very_Weak = -2 };
        /// <summary>
        /// Starts at 0, unlike most enums here.
        /// </summary>
        public enum RahuMeanTrue { MeanRahuKetu = 0, TrueRahuKetu = 1 };
        public enum Rajju { Head = 1, Throat = 2, Belly = 3, Waist = 4, Feet = 5 };
        /// <summary>
        /// Self is 0, and the named relationships take 1 to 5.
        /// </summary>
        public enum Relationships { Self = 0, Friend = 1, Enemy = 2, Neutral = 3, AtiShatru = 4, Atimitra = 5 };
        public enum Sign { Aries = 1, Taurus = 2, Gemini = 3, Cancer = 4, Leo = 5, Virgo = 6, Libra = 7,
            Scorpio = 8, Sagittarius = 9, Capricorn = 10, Aquarius = 11, Pisces = 12 };
        /// <summary>
        /// Pranapada reads this to choose its base of 0, 240 or 120 degrees.
        /// </summary>
        public enum SignClass { Chara = 1, Sthira = 2, Ubhaya = 3 };
        public enum SignMotion { Moveable = 1, Fixed = 2, DualFixed = 3, DualMoveable = 4, Dual = 5 };
        public enum SthiraKarak { Father = 1, Intellect = 2, Spouse = 3, Courage = 4, Wealth = 5,
            Longevity = 6, Mother = 7, Desire = 8, Emancipation = 9 };
        public enum SunAyan { Uttarayan = 1, DakshinaAyan = 2 };
        public enum Tara { None = 0, Janma = 1, Sampat = 2, Vipat = 3, Kshema = 4, Pratyari = 5, Sadhaka = 6,
            Naidhava = 7, Mitra = 8, ParamMitra = 9 };
        public enum Tatwa { Earth = 1, Water = 2, Fire = 3, Wind = 4, Ether = 5 };
        /// <summary>
        /// Shukla tithis are 1 to 14 and Poornima is 15; Krishna tithis are 16 to 29 and Amavasya
        /// is 30, so subtracting 15 from a Krishna value gives its place in that half, e.g.
        /// Pratipada_Krishna 16 becomes 1.
        /// </summary>
        public enum Tithi { Pratipad_Shukla = 1, Dvitiya_Shukla = 2, Tritiya_Shukla = 3, Chaturthi_Shukla = 4,
            Panchami_Shukla = 5, Shashti_Shukla = 6, Saptami_Shukla = 7, Ashtami_Shukla = 8, Navmi_Shukla = 9,
            Dashmi_Shukla = 10, Ekadasi_Shukla = 11, Dvadasi_Shukla = 12, Trayodasi_Shukla = 13,
            Chaturdasi_Shukla = 14, Poornima = 15, Pratipada_Krishna = 16, Dvitiya_Krishna = 17,
            Tritiya_Krishna = 18, Chaturthi_Krishna = 19, Panchami_Krishna = 20, Shashti_Krishna = 21,
            Saptami_Krishna = 22, Ashtami_Krishna = 23, Navami_Krishna = 24, Dashmi_Krishna = 25,
            Ekadasi_Krishna = 26, Dvadasi_Krishna = 27, Trayodasi_Krishna = 28, Chaturdasi_Krishna = 29,
            Amavasya = 30 };
        public enum TithiType { Nanda = 1, Bhadra = 2, Jaya = 3, Rikta = 4, Purna = 5 };
        public enum Varga { Brahmin = 1, Kshatriya = 2, Vaishya = 3, Shudra = 4 };
        public enum Varna { Brahmin = 1, Kshatriya = 2, Vaishya = 3, Shudra = 4 };
        public enum Vasya { Manav = 1, Chatuspad = 2, Jalchar = 3, Vanachar = 4, Keet = 5 };
        public enum Vihaga { Bherund = 1, Pingala = 2, Vayas = 3, Karanda = 4, Shikkaval = 5 };
        public enum YogaSS { Vishkumbha = 1, Preeti = 2, Ayushman = 3, Saubhagya = 4, Sobhana = 5, Atiganda = 6,
            Sukarman = 7, Dhriti = 8, Shoola = 9, Ganda = 10, Vriddhi = 11, Dhruva = 12, Vyaghata = 13,
            Harshana = 14, Vajra = 15, Siddhi = 16, Vyatipata = 17, Variyan = 18, Parigha = 19, Shiva = 20,
            Siddha = 21, Sadhya = 22, Shubha = 23, Shukla = 24, Brahma = 25, Indra = 26, Vaidhriti = 27 };
        public enum Yoni { Horse_M = 1, Elephant_M = 2, Sheep_F = 3, Serpent_M = 4, Serpent_F = 5, Dog_F = 6,
            Cat_F = 7, Sheep_M = 8, Cat_M = 9, Rat_M = 10, Rat_F = 11, Cow_M = 12, Buffalo_F = 13,
            Tiger_F = 14, Buffalo_M = 15, Tiger_M = 16, Mrig_F = 17, Mrig_M = 18, Dog_M = 19, Monkey_M = 20,
            Mongoose_M = 21, Monkey_F = 22, Lion_F = 23, Horse_F = 24, Lion_M = 25, Cow_F = 26, Elephant_F = 27 };
        public enum YoniGroup { Horse = 1, Elephant = 2, Sheep = 3, Serpent = 4, Dog = 5, Cat = 6, Rat = 7,
            Cow = 8, Buffalo = 9, Tiger = 10, Hare = 11, Monkey = 12, Mongoose = 13, Lion = 14 };
    }
}
