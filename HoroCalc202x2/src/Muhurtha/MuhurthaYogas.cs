/*
 * Decides, for one chart, which muhurtha yogas and special periods apply, each exposed as a
 * read-only property that Muhurtha.Score turns into a bonus or penalty. The constructor takes
 * snapshots from the shared BasicAstroFactors: the tithi, its type, the weekday of the birth date
 * and the nakshatra. It also folds the tithi into a 1–15 position. Most checks are weekday lookup
 * tables over those snapshots. Others call back into Basics for Sun, Moon or ascendant positions
 * or, for Rahukala, build a Daily. Nothing is cached, so each property recomputes on every read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection.Metadata.Ecma335;
using static HoroCalc202x2.HoroCalc;

namespace HoroCalc202x2.Muhurtha
{
    /// <summary>
    /// Yogas and other special results like Punyakala, Vidal Yoga, Aadal Yoga
    /// </summary>
    public class MuhurthaYogas
    {
        /// <summary>
        /// Shared factors that the positional checks (Sun, Moon, ascendant, pada) query again on
        /// every read.
        /// </summary>
        public BasicAstroFactors Basics { get; set; }
        /// <summary>
        /// Set once from Basics.TithiNum. Changing it later does not update TithiType or
        /// TithiInPaksha, which are what the weekday tables actually compare.
        /// </summary>
        public Tithi Tithi { get; set; }
        /// <summary>
        /// Tithi group used by Siddhi, Mrityu, DwiPushkar and TriPushkar; Riktabad does not read it
        /// and recomputes the group from Basics.
        /// </summary>
        public TithiType TithiType { get; set; }
        /// <summary>
        /// Weekday of the birth date. The tables compare against this copy, but Samvartak reads the
        /// date again, so overriding Day changes every day-based check except Samvartak.
        /// </summary>
        public DayOfWeek Day { get; set; }

        /// <summary>
        /// Birth nakshatra
        /// </summary>
        public Nakshatras Nakshatra { get; set; }

        /// <summary>
        /// Tithi folded into 1–15, so one table per weekday covers both halves of the month.
        /// Samvartak and the two Tithi Shunya checks use the raw Basics.TithiNum instead.
        /// </summary>
        int TithiInPaksha { get; set; }

        /// <summary>
        /// All snapshots are taken here, so Basics must already hold the tithi, nakshatra and birth
        /// details. Reassigning Nakshatra afterwards makes it differ from Basics.Nakshatra, which
        /// TithiShunyaNakshatra reads directly.
        /// </summary>
        public MuhurthaYogas(BasicAstroFactors basics)
        {
            Basics = basics;
            Tithi = (Tithi)Basics.TithiNum;
            TithiType = Functions.GetTithiType((Tithi)Basics.TithiNum);
            Day = Basics.CalcBase.BirthDetails.GetBirthDate().DayOfWeek;
            Nakshatra = basics.Nakshatra;

            // Values above 15 then drop by 15, so 20 becomes 5 and 30 becomes 15, while 1–15 pass
            // through unchanged.
            TithiInPaksha = (int)Tithi;
            //Reduce to a max value of 15 if over 15
            if (TithiInPaksha > 15)
            {
                //Intentionally subtracting the value by 15
                TithiInPaksha -= 15;
            }
        }

        /// <summary>
        /// Is Siddhi yoga active?
        /// </summary>
        public bool Siddhi
        {
            // True when the tithi group meets its one matching weekday, e.g. a Bhadra tithi on a
            // Wednesday; each group has exactly one day in this table.
            get
            {
                // Nanda Friday
                // Bhadra Wednesday
                // Jaya Tuesday
                // Rikta Saturday
                // Poorna Thursday

                if 
                    (
                    (TithiType == TithiType.Nanda && Day == DayOfWeek.Friday) ||
                    (TithiType == TithiType.Bhadra && Day == DayOfWeek.Wednesday) ||
                    (TithiType == TithiType.Jaya && Day == DayOfWeek.Tuesday) ||
                    (TithiType == TithiType.Rikta && Day == DayOfWeek.Saturday) ||
                    (TithiType == TithiType.Purna && Day == DayOfWeek.Thursday)
                    )
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Is Mrityu yoga active?
        /// </summary>
        public bool Mrityu
        {
            // Nanda and Bhadra each have two weekdays and the other groups one, making seven
            // pairs. None of them is a Siddhi pair, so Siddhi and Mrityu never hold together.
            get
            {


                // Nanda Sunday, Nanda Tuesday
                // Bhadra  Monday, Bhadra Friday
                // Jaya ,Wednesday
                // Rikta Thursday
                // Poorna ,Saturday

                if 
                    (
                    (TithiType == TithiType.Nanda && Day == DayOfWeek.Sunday) ||
                    (TithiType == TithiType.Nanda && Day == DayOfWeek.Tuesday) ||
                    (TithiType == TithiType.Bhadra && Day == DayOfWeek.Monday) ||
                    (TithiType == TithiType.Bhadra && Day == DayOfWeek.Friday) ||
                    (TithiType == TithiType.Jaya && Day == DayOfWeek.Wednesday) ||
                    (TithiType == TithiType.Rikta && Day == DayOfWeek.Thursday) ||
                    (TithiType == TithiType.Purna && Day == DayOfWeek.Saturday)
                    )
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Is Dagdha tithi active?
        /// </summary>
        public bool DagdhaTithi
        {
            // Compares the folded tithi, so a tithi in either half counts: tithi 27 on a Sunday
            // folds to 12 and matches.
            get
            {
                //Sunday 12
                //Monday 11
                //Tuesday 5
                //Wednesday 3
                //Thursday 6
                //Friday 8
                //Saturday 9

                if 
                    (
                    (TithiInPaksha == 12 && Day == DayOfWeek.Sunday) ||
                    (TithiInPaksha == 11 && Day == DayOfWeek.Monday) ||
                    (TithiInPaksha == 5 && Day == DayOfWeek.Tuesday) ||
                    (TithiInPaksha == 3 && Day == DayOfWeek.Wednesday) ||
                    (TithiInPaksha == 6 && Day == DayOfWeek.Thursday) ||
                    (TithiInPaksha == 8 && Day == DayOfWeek.Friday) 
                    || (TithiInPaksha == 9 && Day == DayOfWeek.Saturday)
                    )
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Is Visha Tithi?
        /// </summary>
        public bool VishaTithi
        {
            // One folded tithi per weekday, with Tuesday and Saturday both using 7; e.g. tithi 17
            // on a Wednesday folds to 2 and matches.
            get
            {
                //Sunday 4
                //Monday 6
                //Tuesday 7
                //Wednesday 2
                //Thursday 8
                //Friday 9
                //Saturday 7

                if 
                    (
                    (TithiInPaksha == 4 && Day == DayOfWeek.Sunday) ||
                    (TithiInPaksha == 6 && Day == DayOfWeek.Monday) ||
                    (TithiInPaksha == 7 && Day == DayOfWeek.Tuesday) ||
                    (TithiInPaksha == 2 && Day == DayOfWeek.Wednesday) ||
                    (TithiInPaksha == 8 && Day == DayOfWeek.Thursday) ||
                    (TithiInPaksha == 9 && Day == DayOfWeek.Friday) ||
                    (TithiInPaksha == 7 && Day == DayOfWeek.Saturday)
                    )
                {
                    return true;
                }


                return false;
            }
        }

        /// <summary>
        /// Is Dagda Nakshatra?
        /// </summary>
        public bool DagdhaNakshatra
        {
            // One nakshatra per weekday, checked against the snapshot taken in the constructor and
            // independent of the tithi.
            get
            {
                //Sunday Bharani
                //Monday Chitra
                //Tuesday Uttarashada
                //Wednesday Shravishtha
                //Thursday Uttara Phalguni
                //Friday Jyeshtha
                //Saturday Revati

                if 
                    (
                    (Nakshatra == Nakshatras.Bharani && Day == DayOfWeek.Sunday) ||
                    (Nakshatra == Nakshatras.Chitra && Day == DayOfWeek.Monday) ||
                    (Nakshatra == Nakshatras.Uttarashada && Day == DayOfWeek.Tuesday) ||
                    (Nakshatra == Nakshatras.Dhanistha   && Day == DayOfWeek.Wednesday) ||
                    (Nakshatra == Nakshatras.UttaraPhalguni && Day == DayOfWeek.Thursday) ||
                    (Nakshatra == Nakshatras.Jyestha && Day == DayOfWeek.Friday) ||
                    (Nakshatra == Nakshatras.Revati && Day == DayOfWeek.Saturday)
                    )
                {
                    return true;
                }


                return false;
            }
        }

        /// <summary>
        /// Is Adham Yog?
        /// </summary>
        public bool Adham
        {
            // Nine pairs: Sunday matches 7 or 12, Wednesday matches 1 or 9, and the other days one
            // tithi each. Every Kakracha pair is in this list, so whenever Kakracha holds, Adham
            // holds as well and Score subtracts 7 for each.
            get
            {
                //Sunday 7
                //Sunday 12
                //Monday 11
                //Tuesday 10
                //Wednesday 1
                //Wednesday 9
                //Thursday 8
                //Friday 7
                //Saturday  6

                if 
                    (
                    (Day == DayOfWeek.Sunday && TithiInPaksha == 7) ||
                    (Day == DayOfWeek.Sunday && TithiInPaksha == 12) ||
                    (Day == DayOfWeek.Monday && TithiInPaksha == 11) ||
                    (Day == DayOfWeek.Tuesday && TithiInPaksha == 10) ||
                    (Day == DayOfWeek.Wednesday && TithiInPaksha == 1) ||
                    (Day == DayOfWeek.Wednesday && TithiInPaksha == 9) ||
                    (Day == DayOfWeek.Thursday && TithiInPaksha == 8) ||
                    (Day == DayOfWeek.Friday && TithiInPaksha == 7) ||
                    (Day == DayOfWeek.Saturday && TithiInPaksha == 6)
                )
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Is Yamghant?
        /// </summary>
        public bool Yamghant
        {
            // One nakshatra per weekday; Tuesday uses the Aridra member of Nakshatras.
            get
            {
                //Sunday Magha
                //Monday Vishaka
                //Tuesday Ardra
                //Wednesday Mula
                //Thursday Krittika
                //Friday Rohini
                //Saturday Hasta


                if 
                    (
                    (Day == DayOfWeek.Sunday && Nakshatra == Nakshatras.Magha) ||
                    (Day == DayOfWeek.Monday && Nakshatra == Nakshatras.Vishaka) ||
                    (Day == DayOfWeek.Tuesday && Nakshatra == Nakshatras.Aridra) ||
                    (Day == DayOfWeek.Wednesday && Nakshatra == Nakshatras.Mula) ||
                    (Day == DayOfWeek.Thursday && Nakshatra == Nakshatras.Krittika) ||
                    (Day == DayOfWeek.Friday && Nakshatra == Nakshatras.Rohini) ||
                    (Day == DayOfWeek.Saturday && Nakshatra == Nakshatras.Hasta) 
                    )
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Is Vishakhya active?
        /// </summary>
        public bool Vishakhya
        {
            // Tests the same seven day-to-tithi pairs as VishaTithi. The two are therefore always
            // true or false together, and Score subtracts 7 for each.
            get
            {
                //Sunday 4
                //Monday 6
                //Tuesday 7
                //Wednesday 2
                //Thursday 8
                //Friday 9
                //Saturday 7


                if 
                    (
                    (Day == DayOfWeek.Sunday && TithiInPaksha == 4) ||
                    (Day == DayOfWeek.Monday && TithiInPaksha == 6) ||
                    (Day == DayOfWeek.Tuesday && TithiInPaksha == 7) ||
                    (Day == DayOfWeek.Wednesday && TithiInPaksha == 2) ||
                    (Day == DayOfWeek.Thursday && TithiInPaksha == 8) ||
                    (Day == DayOfWeek.Friday && TithiInPaksha == 9) ||
                    (Day == DayOfWeek.Saturday && TithiInPaksha == 7)
                    )
                {
                    return true;
                }



                return false;
            }
        }

        /// <summary>
        /// Is Hutashan yog active?
        /// </summary>
        public bool Hutashan
        {
            // From Monday on, the tithi is the DayOfWeek number plus 5 (Monday 1 → 6, Saturday 6 →
            // 11), with Sunday taking 12 instead of 5.
            get
            {
                //Sunday 12
                //Monday 6
                //Tuesday 7
                //Wednesday 8
                //Thursday 9
                //Friday 10
                //Saturday 11
                if 
                    (
                    (Day == DayOfWeek.Sunday && TithiInPaksha == 12) ||
                    (Day == DayOfWeek.Monday && TithiInPaksha == 6) ||
                    (Day == DayOfWeek.Tuesday && TithiInPaksha == 7) ||
                    (Day == DayOfWeek.Wednesday && TithiInPaksha == 8) ||
                    (Day == DayOfWeek.Thursday && TithiInPaksha == 9) ||
                    (Day == DayOfWeek.Friday && TithiInPaksha == 10) ||
                    (Day == DayOfWeek.Saturday && TithiInPaksha == 11)
                    )
                {
                    return true;
                }


                return false;
            }
        }

        /// <summary>
        /// Is Kankracha yog active?
        /// </summary>
        public bool Kakracha
        {            
            // The folded tithi and the DayOfWeek number always add up to 12: Sunday is 0 with
            // tithi 12, and Saturday is 6 with tithi 6.
            get
            {
                //Sunday 12
                //Monday 11
                //Tuesday 10
                //Wednesday 9
                //Thursday 8
                //Friday 7
                //Saturday 6
                if 
                    (
                    (Day == DayOfWeek.Sunday && TithiInPaksha == 12) ||
                    (Day == DayOfWeek.Monday && TithiInPaksha == 11) ||
                    (Day == DayOfWeek.Tuesday && TithiInPaksha == 10) ||
                    (Day == DayOfWeek.Wednesday && TithiInPaksha == 9) ||
                    (Day == DayOfWeek.Thursday && TithiInPaksha == 8) ||
                    (Day == DayOfWeek.Friday && TithiInPaksha == 7) ||
                    (Day == DayOfWeek.Saturday && TithiInPaksha == 6)
                    )
                {
                    return true;
                }


                return false;
            }
        }

        /// <summary>
        /// Is Vajra yog active?
        /// </summary>
        public bool Vajra
        {
            // Needs all three conditions. The tithi must be the DayOfWeek number plus 5, and the
            // nakshatra must be that day's AmritSiddhi nakshatra. So Vajra never holds without
            // AmritSiddhi, and Score then nets +10 − 7 = +3 from the pair.
            get
            {
                //Sunday 5, Hasta
                //Monday 6, Mrigasira
                //Tuesday 7, Ashwini
                //Wednesday 8, Anuradha
                //Thursday 9, Pushya
                //Friday 10, Revati
                //Saturday 11, Rohini
                if 
                    (
                    (Day == DayOfWeek.Sunday && TithiInPaksha == 5 && Nakshatra == Nakshatras.Hasta) ||
                    (Day == DayOfWeek.Monday && TithiInPaksha == 6 && Nakshatra == Nakshatras.MrigShiras) ||
                    (Day == DayOfWeek.Tuesday && TithiInPaksha == 7 && Nakshatra == Nakshatras.Ashwini) ||
                    (Day == DayOfWeek.Wednesday && TithiInPaksha == 8 && Nakshatra == Nakshatras.Anuradha) ||
                    (Day == DayOfWeek.Thursday && TithiInPaksha == 9 && Nakshatra == Nakshatras.Pushya) ||
                    (Day == DayOfWeek.Friday && TithiInPaksha == 10 && Nakshatra == Nakshatras.Revati) ||
                    (Day == DayOfWeek.Saturday && TithiInPaksha == 11 && Nakshatra == Nakshatras.Rohini)
                    )
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Is Dwipushkar yoga active?
        /// </summary>
        public bool DwiPushkar
        {
            // All three must hold: a Bhadra tithi, a Sunday, Tuesday or Saturday, and one of three
            // nakshatras. Both lists are rebuilt on every read.
            get
            {
                //Sunday, Tuesday, Saturday
                List<DayOfWeek> days = new()
                    {
                    DayOfWeek.Sunday, DayOfWeek.Tuesday,
                    DayOfWeek.Saturday
                    };

                // Dhanistha, Chitra, Mrigasira
                List<Nakshatras> nakshes = new()
                    {
                    Nakshatras.Dhanistha, Nakshatras.Chitra, Nakshatras.MrigShiras
                    };

                // Checks nest, so a tithi outside the Bhadra group returns false without looking
                // at the day or the nakshatra.
                if (TithiType == TithiType.Bhadra)
                {
                    if (days.Contains(Day))
                    {
                        if (nakshes.Contains(Nakshatra))
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Is Tripushkar yoga active?
        /// </summary>
        public bool TriPushkar
        {
            // Same tithi-group and weekday rule as DwiPushkar, with a six-nakshatra list that
            // shares none of DwiPushkar's three, so the two never hold at once.
            get
            {
                //Sunday, Tuesday, Saturday
                List<DayOfWeek> days = new()
                    {
                    DayOfWeek.Sunday, DayOfWeek.Tuesday,
                    DayOfWeek.Saturday
                    };

                // Vishaka UP PB Punarvasu Krittika Uttarasada
                List<Nakshatras> nakshes = new()
                    {
                    Nakshatras.Vishaka, Nakshatras.UttaraPhalguni,
                    Nakshatras.PurvaBhadrapad, Nakshatras.Punarvasu, Nakshatras.Krittika,
                    Nakshatras.Uttarashada
                    };

                if (TithiType == TithiType.Bhadra)
                {
                    if (days.Contains(Day))
                    {
                        if (nakshes.Contains(Nakshatra))
                        {
                            return true;
                        }
                    }
                }


                return false;
            }
        }

        /// <summary>
        /// Is sarvarth sidhdhi yoga active?
        /// </summary>
        public bool SarvarthSiddhi
        {
            // Each weekday has its own nakshatra list, and only the block whose day equals Day can
            // return true; every other path falls through to false. Thursday and Friday share four
            // nakshatras and differ only in Pushya versus Shravana.
            get
            {
                //Sunday
                //1. Hasta
                //2. Mula
                //3. Uttara Phalguni
                //4. Uttarashada
                //5. Uttara Bhadrapada
                //6. Pushya
                //7. Aslesa
                if (Day == DayOfWeek.Sunday)
                {
                    //Hasta
                    //Mula
                    //Uttara Phalguni
                    //Uttarashada
                    //Uttara Bhadrapada
                    //Pushya
                    //Aslesa

                    List<Nakshatras> nakshes = new()
                    {
                    Nakshatras.Hasta, Nakshatras.Mula,
                    Nakshatras.UttaraPhalguni, Nakshatras.Uttarashada,
                    Nakshatras.UttaraBhadrapad, Nakshatras.Pushya,
                    Nakshatras.Ashlesha
                    };

                    // Sunday's list is the longest, with seven nakshatras.
                    if (nakshes.Contains(Nakshatra))
                    {
                        return true;
                    }
                }

                //Monday
                //1. Sravana
                //2. Rohini
                //3. Mrigasira
                //4. Pushya
                //5. Anuradha
                if (Day == DayOfWeek.Monday)
                {
                    //Sravana
                    //Rohini
                    //Mrigasira
                    //Pushya
                    //Anuradha
                    List<Nakshatras> nakshes = new()
                    {
                    Nakshatras.Shravana, Nakshatras.Rohini,
                    Nakshatras.MrigShiras,
                    Nakshatras.Pushya,
                    Nakshatras.Anuradha
                    };

                    if (nakshes.Contains(Nakshatra))
                    {
                        return true;
                    }
                }

                //Tuesday
                //1. Ashvini
                //2. Uttara Bhadrapada
                //3. Krittika
                //4. Aslesa
                if (Day == DayOfWeek.Tuesday)
                {
                    //Ashvini
                    //Uttara Bhadrapada
                    //Krittika
                    //Aslesa
                    List<Nakshatras> nakshes = new()
                    {
                    Nakshatras.Ashwini, Nakshatras.UttaraBhadrapad,
                    Nakshatras.Krittika,
                    Nakshatras.Ashlesha
                    };

                    if (nakshes.Contains(Nakshatra))
                    {
                        return true;
                    }
                }

                //Wednesday
                //1. Rohini
                //2. Anuradha
                //3. Hasta
                //4. Krittika
                //5. Mrigashira
                if (Day == DayOfWeek.Wednesday)
                {
                    //Rohini
                    //Anuradha
                    //Hasta
                    //Krittika
                    //Mrigshirsha
                    List<Nakshatras> nakshes = new()
                    {
                    Nakshatras.Rohini, Nakshatras.Anuradha,
                    Nakshatras.Hasta,
                    Nakshatras.Krittika,
                    Nakshatras.MrigShiras
                    };

                    if (nakshes.Contains(Nakshatra))
                    {
                        return true;
                    }
                }

                //Thursday
                //1. Revati
                //2. Anuradha
                //3. Ashvini
                //4. Punarvasu
                //5. Pushya
                if (Day == DayOfWeek.Thursday)
                {
                    //Revati
                    //Anuradha
                    //Ashvini
                    //Punarvasu
                    //Pushya
                    List<Nakshatras> nakshes = new()
                    {
                    Nakshatras.Revati, Nakshatras.Anuradha,
                    Nakshatras.Ashwini,
                    Nakshatras.Punarvasu, Nakshatras.Pushya
                    };

                    if (nakshes.Contains(Nakshatra))
                    {
                        return true;
                    }
                }


                //Friday
                //1. Revati
                //2. Anuradha
                //3. Ashvini
                //4. Punarvasu
                //5. Sravana
                if (Day == DayOfWeek.Friday)
                {
                    //Revati
                    //Anuradha
                    //Ashvini
                    //Punarvasu
                    //Sravana
                    List<Nakshatras> nakshes = new()
                    {
                    Nakshatras.Revati, Nakshatras.Anuradha,
                    Nakshatras.Ashwini,
                    Nakshatras.Punarvasu, Nakshatras.Shravana
                    };

                    if (nakshes.Contains(Nakshatra))
                    {
                        return true;
                    }
                }


                //Saturday
                //1. Sravana
                //2. Rohini
                //3. Svati
                if (Day == DayOfWeek.Saturday)
                {
                    //Sravana
                    //Rohini
                    //Svati
                    List<Nakshatras> nakshes = new()
                    {
                    Nakshatras.Shravana, Nakshatras.Rohini,
                    Nakshatras.Swati
                    };

                    if (nakshes.Contains(Nakshatra))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Is Amrit sidhdhi yoga active?
        /// </summary>
        public bool AmritSiddhi
        {
            // One nakshatra per weekday, and each pair also appears in that day's SarvarthSiddhi
            // list. So when AmritSiddhi holds, SarvarthSiddhi holds too, and Score adds 20 for the
            // two.
            get
            {
                //Sunday Hasta
                //Monday Mrigasira
                //Tuesday Ashwini
                //Wednesday Anuradha
                //Thursday Pushya
                //Friday Revati
                //Saturday Rohini

                if 
                    (
                    (Day == DayOfWeek.Sunday && Nakshatra == Nakshatras.Hasta) ||
                    (Day == DayOfWeek.Monday && Nakshatra == Nakshatras.MrigShiras) ||
                    (Day == DayOfWeek.Tuesday && Nakshatra == Nakshatras.Ashwini) ||
                    (Day == DayOfWeek.Wednesday && Nakshatra == Nakshatras.Anuradha) ||
                    (Day == DayOfWeek.Thursday && Nakshatra == Nakshatras.Pushya) ||
                    (Day == DayOfWeek.Friday && Nakshatra == Nakshatras.Revati) ||
                    (Day == DayOfWeek.Saturday && Nakshatra == Nakshatras.Rohini)
                    )
                {
                    return true;
                }



                return false;
            }
        }

        /// <summary>
        /// Is Vidal yoga active?
        /// </summary>
        public bool VidalYoga
        {
            // Counts from the nakshatra to the Sun's nakshatra on a 28-slot scale and flags counts
            // whose remainder by 7 is 3 or 6.
            get
            {

                //https://www.wikihow.com/Determine-if-You-Are-in-VidaL-Yoga-(in-Hindu-Astrology)

                //1--> 2 (Sun)
                //2--> 3 (Swati)
                //3--> 4 (Vishakha)
                //4--> 5 (Anuradha)
                //5--> 6 (Jyestha)
                //6 Mula x
                //7 Poorvashada
                //8 Uttarashada
                //9 shravana
                //10 Dhanish
                //11 Satabhish
                //12 Poorwabhadrapad
                //13 Uttrabhadrapad
                //14 Revati
                //15 Aswini
                //16 Bharani
                //17 Krittika-->
                //18 Rohini
                //19 Mrigasira
                //20 Ardra
                //21 Punarvasu
                //22 Pushya
                //23 Aslesha
                //24 Makha x?
                //25 PhalgunaU
                //26 Phalgunap
                //27 Hasta
                //28 Chitra

                int sunNak = (int)Basics.GetPlanetNakshatra(PlanetEnu.Sun);
                // The nakshatra is the snapshot from the constructor, while the Sun's nakshatra is
                // fetched fresh from Basics on each read.
                int birthNak = (int)Nakshatra;

                //One extra position after 21 makes a scale of 28
                int gapAfterNak = 21;

                // Enum values above 21 move up by one, opening an extra slot after 21 so that the
                // ring has 28 positions.
                if (sunNak > gapAfterNak)
                {
                    sunNak++;
                }

                if (birthNak > gapAfterNak)
                {
                    birthNak++;
                }

                // Distance runs forward from the nakshatra to the Sun; e.g. Sun at 5 and nakshatra
                // at 24 (25 after the shift) give 5 − 25 = −20.
                int sunBirthDist = sunNak - birthNak;

                if(sunBirthDist < 0)
                {
                    // A negative distance wraps once by 28, so −20 becomes 8.
                    sunBirthDist = sunBirthDist + 28; //Positions on the scale
                }

                //Adding 1 to include the direct nakshatra due to reverse counting
                sunBirthDist++;

                // Continuing the example, the +1 makes 9, and 9 % 7 = 2 gives false. Sun at 10 and
                // nakshatra at 8 give 2, then 3, and 3 % 7 = 3 gives true.
                int vidalValue = sunBirthDist % 7;

                if(vidalValue == 3 || vidalValue == 6)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Is Aadal yoga active?
        /// </summary>
        public bool AadalYoga
        {
            // Uses the same 28-slot distance as VidalYoga but tests the count against a fixed list
            // instead of a remainder.
            get
            {

                //1--> 2 (Sun)
                //2--> 3 (Swati)
                //3--> 4 (Vishakha)
                //4--> 5 (Anuradha)
                //5--> 6 (Jyestha)
                //6 Mula x
                //7 Poorvashada
                //8 Uttarashada
                //9 shravana
                //10 Dhanish
                //11 Satabhish
                //12 Poorwabhadrapad
                //13 Uttrabhadrapad
                //14 Revati
                //15 Aswini
                //16 Bharani
                //17 Krittika-->
                //18 Rohini
                //19 Mrigasira
                //20 Ardra
                //21 Punarvasu
                //22 Pushya
                //23 Aslesha
                //24 Makha x?
                //25 PhalgunaU
                //26 Phalgunap
                //27 Hasta
                //28 Chitra

                int sunNak = (int)Basics.GetPlanetNakshatra(PlanetEnu.Sun);
                int birthNak = (int)Nakshatra;

                //One extra position after 21 makes a scale of 28
                int gapAfterNak = 21;

                // The shift and wrap match VidalYoga exactly, so both properties test the same
                // count for the same chart.
                if(sunNak > gapAfterNak)
                {
                    sunNak++;
                }

                if(birthNak > gapAfterNak)
                {
                    birthNak++;
                }

                int sunBirthDist = sunNak - birthNak;

                if(sunBirthDist < 0)
                {
                    sunBirthDist = sunBirthDist + 28; //Positions on the scale
                }

                //Adding 1 to include the same position
                sunBirthDist++;

                // True for counts 2, 7, 9, 14, 16, 21, 23 and 28; e.g. Sun at 10 and nakshatra at
                // 4 give 6, then 7, so Aadal holds. Each of these counts leaves a remainder of 0
                // or 2 by 7, so Aadal and Vidal never hold together.
                switch(sunBirthDist)
                {
                    case 2:
                    case 7:
                    case 9:
                    case 14:
                    case 16:
                    case 21:
                    case 23:
                    case 28:
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Is Panchaka active?
        /// </summary>
        public bool Panchaka
        {
            // True for four nakshatras in any pada, and for Dhanistha only when the Moon's
            // longitude falls in pada 3 or 4.
            get
            {

                //Special cases if Moon is in 3/4th pada
                if (Nakshatra == Nakshatras.Dhanistha && (Basics.GetNakshatraPad(Basics.GetPlanetPos(PlanetEnu.Moon)) == 3 ||
                    Basics.GetNakshatraPad(Basics.GetPlanetPos(PlanetEnu.Moon)) == 4))
                {
                    return true;
                }
                // These four nakshatras need no pada check.
                if (Nakshatra == Nakshatras.Shatbhisha || Nakshatra == Nakshatras.PurvaBhadrapad ||
                    Nakshatra == Nakshatras.UttaraBhadrapad || Nakshatra == Nakshatras.Revati)
                {
                    return true;
                }



                return false;
            }
        }

        /// <summary>
        /// Is Ravi yoga active
        /// </summary>
        public bool Ravi
        {
            // Unlike VidalYoga and AadalYoga, no slot is inserted: the distance wraps by 27 and
            // the Sun's own nakshatra counts as 1.
            get
            {
                //Ravi planet is counted

                //1--> 2 (Sun)
                //2--> 3 (Swati)
                //3--> 4 (Vishakha)
                //4--> 5 (Anuradha)
                //5--> 6 (Jyestha)
                //6 Mula x
                //7 Poorvashada
                //8 Uttarashada
                //9 shravana
                //10 Dhanish
                //11 Satabhish
                //12 Poorwabhadrapad
                //13 Uttrabhadrapad
                //14 Revati
                //15 Aswini
                //16 Bharani
                //17 Krittika-->
                //18 Rohini
                //19 Mrigasira
                //20 Ardra
                //21 Punarvasu
                //22 Pushya
                //23 Aslesha
                //24 Magha x?
                //25 PhalgunaU
                //26 Phalgunap
                //27 Hasta
                //28 Chitra

                Nakshatras sunNak = Basics.GetPlanetNakshatra(PlanetEnu.Sun);
                int birthNak = (int)Nakshatra;

                // E.g. Sun at 12 and nakshatra at 3 give 9, then 10, which qualifies.
                int sunBirthDist = (int)sunNak - birthNak;


                // Sun at 3 and nakshatra at 12 give −9 + 27 = 18, then 19, which is not in the
                // list below.
                if (sunBirthDist < 0)
                {
                    sunBirthDist = sunBirthDist + 27; //Total nakshatras
                }

                //Adding 1 to include the same position
                sunBirthDist++;
                
                // Counts 4, 6, 9, 10, 13 and 20 qualify; each is tested separately and any match
                // returns at once.
                if(sunBirthDist == 4)
                {
                    return true;
                }

                if(sunBirthDist == 6)
                {
                    return true;
                }

                if(sunBirthDist == 9)
                {
                    return true;
                }

                if(sunBirthDist == 10)
                {
                    return true;
                }

                if(sunBirthDist == 13)
                {
                    return true;
                }

                if(sunBirthDist == 20)
                {
                    return true;
                }


                return false;
            }
        }

        /// <summary>
        /// Check baana status
        /// </summary>
        public Baana Baana
        {
            // Places the reduced Sun position in one-degree bands spaced nine degrees apart. The
            // kinds are tested in the order Roga, Agni, Nripa, Chora, Mrityu, the first match
            // wins, and positions in no band give None.
            get
            {
                // The bands below treat the result of ExpungeCustom with 30.0 as a degree within a
                // 0–30 range.
                double sunPos = Functions.ExpungeCustom(Basics.GetPlanetPos(PlanetEnu.Sun), 30.0);

                // E.g. 13.4 misses the Roga bands, then the Agni bands, and falls in 13–14,
                // returning Nripa; 3.5 matches no band and returns None.
                if ((sunPos >= 8.0 && sunPos <9.0)|| (sunPos >= 17.0 && sunPos < 18.0) ||
                        (sunPos >= 26.0 && sunPos < 27.0))
                {
                    return Baana.Roga;
                }
                // The last Agni band has no upper limit, so any value from 29 upward counts as
                // Agni.
                if ((sunPos >= 2.0 && sunPos < 3.0) || (sunPos >= 11.0 && sunPos < 12.0) ||
                    (sunPos >= 20.0 && sunPos < 21.0) || (sunPos >= 29.0))
                {
                    return Baana.Agni;
                }
                if ((sunPos >= 4.0 && sunPos < 5.0) || (sunPos >= 13.0 && sunPos < 14.0) ||
                    (sunPos >= 22.0 && sunPos < 23.0))
                {
                    return Baana.Nripa;
                }
                if ((sunPos >= 6.0 && sunPos < 7.0) || (sunPos >= 15.0 && sunPos < 16.0) ||
                    (sunPos >= 24.0 && sunPos < 25.0))
                {
                    return Baana.Chora;
                }
                // Mrityu has four bands, the last being 28–29, directly below the open-ended Agni
                // band.
                if ((sunPos >= 1.0 && sunPos < 2.0) || (sunPos >= 10.0 && sunPos < 11.0) ||
                    (sunPos >= 19.0 && sunPos < 20.0) || (sunPos >= 28.0 && sunPos < 29.0))
                {
                    return Baana.Mrityu;
                }

                return Baana.None;
            }
        }

        /// <summary>
        /// Is Samvartak yoga active?
        /// </summary>
        public bool Samvartak
        {
            // Uses the raw tithi number, not the folded one. Only tithi 1 on a Wednesday or tithi
            // 7 on a Sunday count, so tithi 16 on a Wednesday does not.
            get
            {
                if (Basics.TithiNum == 1)
                {
                    // The weekday is read from the birth date again rather than from Day, so an
                    // overridden Day does not affect this check.
                    if (Basics.CalcBase.BirthDetails.GetBirthDate().DayOfWeek == DayOfWeek.Wednesday)
                        return true;
                }
                if (Basics.TithiNum == 7)
                {
                    if (Basics.CalcBase.BirthDetails.GetBirthDate().DayOfWeek == DayOfWeek.Sunday)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Is the nakshatra a Tithi Shunya Nakshatra?
        /// </summary>
        public bool TithiShunyaNakshatra
        {
            // Matches the raw tithi number against one or more nakshatras read from
            // Basics.Nakshatra, not the Nakshatra property. Tithis 4, 10 and anything above 13
            // have no entry and give false.
            get
            {
                if (Basics.TithiNum == 1)
                {
                    if(Basics.Nakshatra == Nakshatras.Uttarashada)
                    return true;
                }
                if (Basics.TithiNum == 2)
                {
                    if (Basics.Nakshatra == Nakshatras.Anuradha)
                        return true;
                }
                if (Basics.TithiNum == 3)
                {
                    // Tithi 3 accepts any of three nakshatras; tithis 7 and 13 accept two each.
                    if (Basics.Nakshatra == Nakshatras.Uttarashada 
                        || Basics.Nakshatra == Nakshatras.UttaraPhalguni || Basics.Nakshatra == Nakshatras.UttaraBhadrapad)
                        return true;
                }
                if (Basics.TithiNum == 5)
                {
                    if (Basics.Nakshatra == Nakshatras.Magha)
                        return true;
                }
                if (Basics.TithiNum == 6)
                {
                    if (Basics.Nakshatra == Nakshatras.Rohini)
                        return true;
                }
                if (Basics.TithiNum == 7)
                {
                    if (Basics.Nakshatra == Nakshatras.Hasta || Basics.Nakshatra == Nakshatras.Mula)
                        return true;
                }
                if (Basics.TithiNum == 8)
                {
                    if (Basics.Nakshatra == Nakshatras.PurvaBhadrapad)
                        return true;
                }
                if (Basics.TithiNum == 9)
                {
                    if (Basics.Nakshatra == Nakshatras.Krittika)
                        return true;
                }
                if (Basics.TithiNum == 11)
                {
                    if (Basics.Nakshatra == Nakshatras.Rohini)
                        return true;
                }
                if (Basics.TithiNum == 12)
                {
                    if (Basics.Nakshatra == Nakshatras.Ashlesha)
                        return true;
                }
                if (Basics.TithiNum == 13)
                {
                    if (Basics.Nakshatra == Nakshatras.Chitra || Basics.Nakshatra == Nakshatras.Swati)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Is the ascendant a Tithi Shunya Lagna?
        /// </summary>
        public bool TithiShunyaLagnas
        {
            // Only odd tithis 1 to 13 have entries, each with two ascendant signs; even tithis and
            // any above 13 return false.
            get
            {
                // Read once before the checks, so the ascendant sign is computed even for tithis
                // that have no entry.
                Sign lagna = Basics.GetPlanetSign(PlanetEnu.Ascendant);
                if (Basics.TithiNum == 1)
                {
                    if (lagna == Sign.Libra || lagna == Sign.Capricorn)
                        return true;
                }
                if (Basics.TithiNum == 3)
                {
                    if (lagna == Sign.Leo || lagna == Sign.Capricorn)
                        return true;
                }
                if (Basics.TithiNum == 5)
                {
                    if (lagna == Sign.Gemini || lagna == Sign.Virgo)
                        return true;
                }
                if (Basics.TithiNum == 7)
                {
                    // Tithis 7 and 11 share the same two signs.
                    if (lagna == Sign.Sagittarius || lagna == Sign.Pisces)
                        return true;
                }
                if (Basics.TithiNum == 9)
                {
                    if (lagna == Sign.Cancer || lagna == Sign.Leo)
                        return true;
                }
                if (Basics.TithiNum == 11)
                {
                    if (lagna == Sign.Sagittarius || lagna == Sign.Pisces)
                        return true;
                }
                if (Basics.TithiNum == 13)
                {
                    if (lagna == Sign.Taurus || lagna == Sign.Pisces)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Is the birth time within Rahukala?
        /// </summary>
        public bool Rahukala
        {
            // Builds a new Daily from Basics on every read and compares the birth time, in decimal
            // hours, with the start that Daily reports.
            get
            {

                Daily daily = new (Basics);
                // Seconds are dropped, so 8:45:50 becomes 8 + 45/60 = 8.75.
                double birthTime = Basics.CalcBase.BirthDetails.GetBirthDate().Hour + Basics.CalcBase.BirthDetails.GetBirthDate().Minute / 60.0;

                double startTime = daily.GetRahuKaalStart();
                
                // The window is 1.5 hours with both ends included; with a start of 7.5, birth
                // times from 7.5 through 9.0 match.
                if(birthTime >= startTime && birthTime <= startTime + 1.5)
                {
                    return true;
                }

                return false;
            }
        }
        
        /// <summary>
        /// Is Punyakala active?
        /// </summary>
        public bool Punyakala
        {
            get
            {
                // Holds when the reduced Sun position lies within 0.15 of a sign boundary on
                // either side, e.g. 29.9 or 0.1.
                double sunPos = Functions.ExpungeCustom(Basics.GetPlanetPos(PlanetEnu.Sun), 30);
                if(sunPos >= 29.85 || sunPos <= 0.15)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Is the Moon in Nakshatra Gandanta?
        /// </summary>
        public bool NakshatraGandanta
        {
            get
            {
                // Uses the full longitude, not a value reduced by 30, so each window below sits at
                // a fixed point on the 0–360 circle.
                double moonPos = Basics.GetPlanetPos(PlanetEnu.Moon);
                // Each window spans 0.8 either side of 0, 120 or 240. The first two together cover
                // 359.2 through 0.8 across the wrap, and a value of exactly 360 matches none of
                // them.
                bool gandanta = false;
             
                //Start of Aries
                if (moonPos <= 0.8)
                    gandanta = true;
                
                //End of Pisces
                else if (moonPos > 359.2 && moonPos < 360.0)
                    gandanta = true;
                
                //End of Cancer
                else if (moonPos > 119.2 && moonPos <= 120.8)
                    gandanta = true;
                
                //End of Scorpio
                else if (moonPos > 239.2 && moonPos <= 240.8)
                    gandanta = true;

                if (gandanta)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Is the tithi of Rikta type?
        /// </summary>
        public bool Riktabad
        {
            get
            {
                // Recomputes the group from Basics.TithiNum instead of using the TithiType
                // property, so it follows Basics even if TithiType was reassigned. The group is
                // not folded first, so it relies on GetTithiType handling values above 15.
                TithiType tithiType = Functions.GetTithiType((Tithi)Basics.TithiNum);
                if (tithiType == TithiType.Rikta)
                {
                    return true;
                }
                return false;
            }
        }
    }
}
