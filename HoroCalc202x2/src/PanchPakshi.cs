/*
 * Turns sunrise, sunset and next-sunrise hours, a moon half, a weekday and a bird into ten
 * watches, five of daylight and five of night. Each watch is tagged with that bird's activity and
 * split into five weighted bird/activity sub-periods. Static tables keyed on moon half, day or
 * night and weekday give the cyclic orders, starting birds and sub-period weights, plus friend,
 * enemy, strength and direction lookups. DayReport's constructor drives the flow:
 * GetYamasDuration, then the day pass, then the night pass, each calling GetSubActivities for
 * every watch.
 */
#nullable disable
using System;
using System.Collections.Generic;

namespace HoroCalc202x2
{
    public class PanchPakshi
    {
        /// <summary>
        /// Start and end of one watch, in the same hour units as the times given to
        /// GetYamasDuration; night watches run past 24 because the next sunrise is shifted by 24.
        /// </summary>
        public struct YamaTime
        {
            public double StartTime;
            public double EndTime;

        }

        /// <summary>
        /// Most lookups below branch on this with a BrightHalf test, so any value other than
        /// BrightHalf takes the dark-half tables; GetMoonStatus derives it from a tithi.
        /// </summary>
        public enum MoonStatus
        {
            BrightHalf = 1,
            DarkHalf = 2,
        }

        public enum DayNight
        {
            Day = 1,
            Night = 2,
        }

        /// <summary>
        /// Members start at 1, so the lookups below that return 0 for an unmatched input give a
        /// value that is none of the five birds.
        /// </summary>
        public enum Bird
        {
            Vulture=1,
            Owl=2,
            Crow=3,
            Rooster=4,
            Peacock=5,
        }

        /// <summary>
        /// Numbered 1 to 5, but scheduling never relies on these numbers; the cyclic sequence comes
        /// from GetActivityOrder.
        /// </summary>
        public enum Activity
        {
            Dying = 1,
            Sleeping = 2,
            Walking = 3,
            Eating = 4,
            Ruling = 5,
        }

        /// <summary>
        /// Each half of the day holds this many watches: GetYamasDuration divides daylight and
        /// night by it, and the night pass takes its watches starting at this index.
        /// </summary>
        const int YAMASINDINA=5;
        /// <summary>
        /// The wrap loops in GetActivityByRefPos and GetBirdByRefPos reduce an index modulo these
        /// counts, matching the five entries that GetActivityOrder and GetBirdOrder always return.
        /// </summary>
        const int ACTIVITYCOUNT = 5;
        const int BIRDCOUNT = 5;

        /// <summary>
        /// Gives the cyclic sequence in which activities follow one another for the given half of
        /// day and moon half. All four sequences start with Eating, which is why both DayReport
        /// passes take order[0] as the activity the starting bird holds in the first watch.
        /// </summary>
        public static List<PanchPakshi.Activity> GetActivityOrder(DayNight dayN, MoonStatus moon)
        {
            List<Activity> baseOrder = new List<Activity>();
            if (moon == MoonStatus.BrightHalf)
            {
                if (dayN == DayNight.Day)
                {
                    baseOrder.Add(Activity.Eating);
                    baseOrder.Add(Activity.Walking);
                    baseOrder.Add(Activity.Ruling);
                    baseOrder.Add(Activity.Sleeping);
                    baseOrder.Add(Activity.Dying);
                }
                else
                {
                    baseOrder.Add(Activity.Eating);
                    baseOrder.Add(Activity.Ruling);
                    baseOrder.Add(Activity.Dying);
                    baseOrder.Add(Activity.Walking);
                    baseOrder.Add(Activity.Sleeping);
                }
            }
            else
            {
                if (dayN == DayNight.Day)
                {
                    baseOrder.Add(Activity.Eating);
                    baseOrder.Add(Activity.Dying);
                    baseOrder.Add(Activity.Sleeping);
                    baseOrder.Add(Activity.Ruling);
                    baseOrder.Add(Activity.Walking);
                }
                else
                {
                    baseOrder.Add(Activity.Eating);
                    baseOrder.Add(Activity.Sleeping);
                    baseOrder.Add(Activity.Walking);
                    baseOrder.Add(Activity.Dying);
                    baseOrder.Add(Activity.Ruling);
                }
            }
            return baseOrder;
        }

        /// <summary>
        /// Gives the cyclic sequence of the five birds for the given half of day and moon half;
        /// GetBirdPosition measures distances in it and GetBirdByRefPos steps through it.
        /// Bright-half daytime is plain enum order, Vulture through Peacock, and the two night
        /// lists are identical for both moon halves.
        /// </summary>
        public static List<Bird> GetBirdOrder(DayNight dayN, MoonStatus moon)
        {
            List<Bird> baseOrder = new List<Bird>();
            if (moon == MoonStatus.BrightHalf)
            {
                if (dayN == DayNight.Day)
                {
                    baseOrder.Add(Bird.Vulture);
                    baseOrder.Add(Bird.Owl);
                    baseOrder.Add(Bird.Crow);
                    baseOrder.Add(Bird.Rooster);
                    baseOrder.Add(Bird.Peacock);
                }
                else
                {
                    baseOrder.Add(Bird.Crow);
                    baseOrder.Add(Bird.Owl);
                    baseOrder.Add(Bird.Vulture);
                    baseOrder.Add(Bird.Peacock);
                    baseOrder.Add(Bird.Rooster);
                }
            }
            else
            {
                if (dayN == DayNight.Day)
                {
                    baseOrder.Add(Bird.Rooster);
                    baseOrder.Add(Bird.Owl);
                    baseOrder.Add(Bird.Peacock);
                    baseOrder.Add(Bird.Crow);
                    baseOrder.Add(Bird.Vulture);
                }
                else
                {
                    baseOrder.Add(Bird.Crow);
                    baseOrder.Add(Bird.Owl);
                    baseOrder.Add(Bird.Vulture);
                    baseOrder.Add(Bird.Peacock);
                    baseOrder.Add(Bird.Rooster);
                }
            }
            return baseOrder;
        }

        /// <summary>
        /// Maps a bird to a HoroCalc.Direction by moon half; only Vulture keeps the same direction,
        /// East, in both halves. A value outside the five birds yields 0 cast to Direction.
        /// </summary>
        public static HoroCalc.Direction GetBirdDirection(Bird bird, MoonStatus moon)
        {
            if (moon == MoonStatus.BrightHalf)
            {
                return bird switch
                {
                    Bird.Peacock => HoroCalc.Direction.Middle,
                    Bird.Owl => HoroCalc.Direction.South,
                    Bird.Vulture => HoroCalc.Direction.East,
                    Bird.Crow => HoroCalc.Direction.West,
                    Bird.Rooster => HoroCalc.Direction.North,
                    _ => 0,
                };
            }
            else
            {
                return bird switch
                {
                    Bird.Peacock => HoroCalc.Direction.West,
                    Bird.Owl => HoroCalc.Direction.North,
                    Bird.Vulture => HoroCalc.Direction.East,
                    Bird.Crow => HoroCalc.Direction.South,
                    Bird.Rooster => HoroCalc.Direction.Middle,
                    _ => 0,
                };
            }
        }

        /// <summary>
        /// Picks the bird that does Eating in the first watch of the given half of day, by weekday
        /// and moon half. The unbraced nest binds the first else to the inner day/night test and
        /// the second to the moon test, so each of the four tables is reached only by its own
        /// moon-half and day/night pair. Example: bright half, day, Tuesday gives Vulture.
        /// </summary>
        public static PanchPakshi.Bird GetFirstBirdForDay(DayOfWeek day, PanchPakshi.MoonStatus moon, PanchPakshi.DayNight dayN)
        {
            if(moon==MoonStatus.BrightHalf)
                if(dayN==DayNight.Day)
                    return day switch
                    {
                        System.DayOfWeek.Sunday => Bird.Vulture,
                        System.DayOfWeek.Monday => Bird.Owl,
                        System.DayOfWeek.Tuesday => Bird.Vulture,
                        System.DayOfWeek.Wednesday => Bird.Owl,
                        System.DayOfWeek.Thursday => Bird.Crow,
                        System.DayOfWeek.Friday => Bird.Rooster,
                        System.DayOfWeek.Saturday => Bird.Peacock,
                        _ => 0,
                    };
                else
                    return day switch
                    {
                        System.DayOfWeek.Sunday => Bird.Crow,
                        System.DayOfWeek.Monday => Bird.Rooster,
                        System.DayOfWeek.Tuesday => Bird.Crow,
                        System.DayOfWeek.Wednesday => Bird.Rooster,
                        System.DayOfWeek.Thursday => Bird.Peacock,
                        System.DayOfWeek.Friday => Bird.Vulture,
                        System.DayOfWeek.Saturday => Bird.Owl,
                        _ => 0,
                    };
            
            else
                if (dayN == DayNight.Day)
                return day switch
                {
                    System.DayOfWeek.Sunday => Bird.Rooster,
                    System.DayOfWeek.Monday => Bird.Peacock,
                    System.DayOfWeek.Tuesday => Bird.Rooster,
                    System.DayOfWeek.Wednesday => Bird.Crow,
                    System.DayOfWeek.Thursday => Bird.Owl,
                    System.DayOfWeek.Friday => Bird.Vulture,
                    System.DayOfWeek.Saturday => Bird.Peacock,
                    _ => 0,
                };
            else
                return day switch
                {
                    System.DayOfWeek.Sunday => Bird.Vulture,
                    System.DayOfWeek.Monday => Bird.Rooster,
                    System.DayOfWeek.Tuesday => Bird.Vulture,
                    System.DayOfWeek.Wednesday => Bird.Owl,
                    System.DayOfWeek.Thursday => Bird.Crow,
                    System.DayOfWeek.Friday => Bird.Peacock,
                    System.DayOfWeek.Saturday => Bird.Rooster,
                    _ => 0,
                };
            
        }

        /// <summary>
        /// Gives the share of a watch taken by a sub-period with this activity. Each table's five
        /// shares sum to just under 1 (0.99999 by day, 0.99998 by night), so chained sub-periods
        /// end within a few hundred-thousandths of the watch's end. Example: in a 2.4-hour
        /// bright-half day watch, Ruling gets 0.33333 × 2.4 ≈ 0.8 hours and Dying about 0.2.
        /// </summary>
        public static double GetSubActiDura(Activity activity, DayNight dayN, MoonStatus moon)
        {
            if(moon==MoonStatus.BrightHalf)
            {
                if(dayN==DayNight.Day)
                {
                    return activity switch
                    {
                        PanchPakshi.Activity.Eating => 0.20833,
                        PanchPakshi.Activity.Walking => 25.0 / 100,
                        PanchPakshi.Activity.Ruling => 0.33333,
                        PanchPakshi.Activity.Sleeping => 12.5 / 100,
                        PanchPakshi.Activity.Dying => 0.08333,
                        _ => 0,
                    };
                }
                else
                {
                    return activity switch
                    {
                        PanchPakshi.Activity.Eating => 0.20833,
                        PanchPakshi.Activity.Walking => 0.20833,
                        PanchPakshi.Activity.Ruling => 0.16666,
                        PanchPakshi.Activity.Sleeping => 0.16666,
                        PanchPakshi.Activity.Dying => 25.0 / 100,
                        _ => 0,
                    };
                }
            }
            else
            {
                if (dayN == DayNight.Day)
                {
                    return activity switch
                    {
                        PanchPakshi.Activity.Eating => 0.33333,
                        PanchPakshi.Activity.Walking => 25.0 / 100,
                        PanchPakshi.Activity.Ruling => 12.5 / 100,
                        PanchPakshi.Activity.Sleeping => 0.08333,
                        PanchPakshi.Activity.Dying => 0.20833,
                        _ => 0,
                    };
                }
                else
                {
                    return activity switch
                    {
                        PanchPakshi.Activity.Eating => 0.29166,
                        PanchPakshi.Activity.Walking => 0.29166,
                        PanchPakshi.Activity.Ruling => 12.5 / 100,
                        PanchPakshi.Activity.Sleeping => 12.5 / 100,
                        PanchPakshi.Activity.Dying => 0.16666,
                        _ => 0,
                    };
                }
            }
        }

        /// <summary>
        /// Finds a bird from a nakshatra and a tithi. The 27 nakshatras listed fall into five
        /// groups, and in four of them the bird switches when the tithi is above 15, the same split
        /// GetMoonStatus uses. The first and last groups swap Vulture and Peacock, and the second
        /// and fourth swap Owl and Rooster. Any other enum value returns 0, which is not a Bird
        /// member.
        /// </summary>
        public static PanchPakshi.Bird GetPanchaPakshi(HoroCalc.Nakshatras nakshatra, int tithi)
        {
            switch (nakshatra)
            {
                case HoroCalc.Nakshatras.Ashwini:
                case HoroCalc.Nakshatras.Bharani:
                case HoroCalc.Nakshatras.Krittika:
                case HoroCalc.Nakshatras.Rohini:
                case HoroCalc.Nakshatras.MrigShiras:
                    if (tithi <= 15)
                        return Bird.Vulture;
                    else
                        return Bird.Peacock;
                case HoroCalc.Nakshatras.Aridra:
                case HoroCalc.Nakshatras.Punarvasu:
                case HoroCalc.Nakshatras.Pushya:
                case HoroCalc.Nakshatras.Ashlesha:
                case HoroCalc.Nakshatras.Magha:
                case HoroCalc.Nakshatras.PurvaPhalguni:
                    if (tithi <= 15)
                        return Bird.Owl;
                    else
                        return Bird.Rooster;
                // This group gives Crow whatever the tithi.
                case HoroCalc.Nakshatras.UttaraPhalguni:
                case HoroCalc.Nakshatras.Hasta:
                case HoroCalc.Nakshatras.Chitra:
                case HoroCalc.Nakshatras.Swati:
                case HoroCalc.Nakshatras.Vishaka:
                    return Bird.Crow;
                case HoroCalc.Nakshatras.Anuradha:
                case HoroCalc.Nakshatras.Jyestha:
                case HoroCalc.Nakshatras.Mula:
                case HoroCalc.Nakshatras.Purvashada:
                case HoroCalc.Nakshatras.Uttarashada:
                    if (tithi <= 15)
                        return Bird.Rooster;
                    else
                        return Bird.Owl;
                case HoroCalc.Nakshatras.Shravana:
                case HoroCalc.Nakshatras.Dhanistha:
                case HoroCalc.Nakshatras.Shatbhisha:
                case HoroCalc.Nakshatras.PurvaBhadrapad:
                case HoroCalc.Nakshatras.UttaraBhadrapad:
                case HoroCalc.Nakshatras.Revati:
                    if (tithi <= 15)
                        return Bird.Peacock;
                    else
                        return Bird.Vulture;
                default:
                    return 0;
            }

        }

        /// <summary>
        /// The moon half comes from the tithi through GetMoonStatus, not from a passed MoonStatus.
        /// Crow, Vulture and Peacock score the same in both halves; only Owl and Rooster trade 50
        /// and 25. Example: tithi 20 is the dark half, so Rooster scores 50.
        /// </summary>
        public static int GetBirdStrength(Bird bird, int tithi)
        {
            // tithi range from 1 to 30
            // returns 0 on error
            // 100=max, 13=min
            if (GetMoonStatus(tithi) == MoonStatus.BrightHalf)
            {
                switch (bird)
                {
                    case Bird.Crow:
                        return 100;
                    case Bird.Vulture:
                        return 75;
                    case Bird.Owl:
                        return 50;
                    case Bird.Rooster:
                        return 25;
                    case Bird.Peacock:
                        return 13;
                    default:
                        return 0;
                }
            }
            else
            {
                switch (bird)
                {
                    case Bird.Crow:
                        return 100;
                    case Bird.Vulture:
                        return 75;
                    case Bird.Rooster:
                        return 50;
                    case Bird.Owl:
                        return 25;
                    case Bird.Peacock:
                        return 13;
                    default:
                        return 0;
                }
            }
        }

        /// <summary>
        /// Values are not range-checked: 15 or less, including 0 and negatives, gives BrightHalf,
        /// and anything above 15, including 31 and up, gives DarkHalf.
        /// </summary>
        public static PanchPakshi.MoonStatus GetMoonStatus(int tithi)
        {
            // tithi range from 1 to 30
            if (tithi > 15)
                return PanchPakshi.MoonStatus.DarkHalf;
            else
                return PanchPakshi.MoonStatus.BrightHalf;
        }

        /// <summary>
        /// Tests whether bird2 is one of bird1's two friends for the moon half. Checked case by
        /// case, both tables are symmetric, so swapping the birds gives the same answer, and no
        /// bird is its own friend.
        /// </summary>
        public static bool IsBirdFriend(Bird bird1, Bird bird2, MoonStatus moon)
        {
            if (moon == MoonStatus.BrightHalf)
            {
                switch (bird1)
                {
                    case Bird.Vulture:
                        if (bird2 == Bird.Peacock || bird2 == Bird.Owl)
                            return true;
                        else return false;
                    case Bird.Owl:
                        if (bird2 == Bird.Vulture || bird2 == Bird.Crow)
                            return true;
                        else return false;
                    case Bird.Crow:
                        if (bird2 == Bird.Rooster || bird2 == Bird.Owl)
                            return true;
                        else return false;
                    case Bird.Rooster:
                        if (bird2 == Bird.Crow || bird2 == Bird.Peacock)
                            return true;
                        else return false;
                    case Bird.Peacock:
                        if (bird2 == Bird.Vulture || bird2 == Bird.Rooster)
                            return true;
                        else return false;
                    default:
                        return false;
                }
            }
            else
            {
                switch (bird1)
                {
                    case Bird.Vulture:
                        if (bird2 == Bird.Peacock || bird2 == Bird.Crow)
                            return true;
                        else return false;
                    case Bird.Owl:
                        if (bird2 == Bird.Crow || bird2 == Bird.Rooster)
                            return true;
                        else return false;
                    case Bird.Crow:
                        if (bird2 == Bird.Vulture || bird2 == Bird.Owl)
                            return true;
                        else return false;
                    case Bird.Rooster:
                        if (bird2 == Bird.Owl || bird2 == Bird.Peacock)
                            return true;
                        else return false;
                    case Bird.Peacock:
                        if (bird2 == Bird.Vulture || bird2 == Bird.Rooster)
                            return true;
                        else return false;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Like the friend tables, these are symmetric, and for each bird and moon half the two
        /// friends and two enemies are the four other birds with no overlap. So any pair of
        /// different birds is either friends or enemies, never neither.
        /// </summary>
        public static bool IsBirdEnemy(Bird bird1, Bird bird2, MoonStatus moon)
        {
            if (moon == MoonStatus.BrightHalf)
            {
                switch (bird1)
                {
                    case Bird.Vulture:
                        if (bird2 == Bird.Crow || bird2 == Bird.Rooster)
                            return true;
                        else return false;
                    case Bird.Owl:
                        if (bird2 == Bird.Rooster || bird2 == Bird.Peacock)
                            return true;
                        else return false;
                    case Bird.Crow:
                        if (bird2 == Bird.Vulture || bird2 == Bird.Peacock)
                            return true;
                        else return false;
                    case Bird.Rooster:
                        if (bird2 == Bird.Vulture || bird2 == Bird.Owl)
                            return true;
                        else return false;
                    case Bird.Peacock:
                        if (bird2 == Bird.Owl || bird2 == Bird.Crow)
                            return true;
                        else return false;
                    default:
                        return false;
                }
            }
            else
            {
                switch (bird1)
                {
                    case Bird.Vulture:
                        if (bird2 == Bird.Owl || bird2 == Bird.Rooster)
                            return true;
                        else return false;
                    case Bird.Owl:
                        if (bird2 == Bird.Vulture || bird2 == Bird.Peacock)
                            return true;
                        else return false;
                    case Bird.Crow:
                        if (bird2 == Bird.Rooster || bird2 == Bird.Peacock)
                            return true;
                        else return false;
                    case Bird.Rooster:
                        if (bird2 == Bird.Vulture || bird2 == Bird.Crow)
                            return true;
                        else return false;
                    case Bird.Peacock:
                        if (bird2 == Bird.Owl || bird2 == Bird.Crow)
                            return true;
                        else return false;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Neutral is 0, so a default-initialised value reads as Neutral.
        /// </summary>
        public enum BirdRelationship
        {
            Friend=1,
            Enemy=2,
            Neutral=0,
        }

        /// <summary>
        /// Friend is tested first, but the friend and enemy tables never overlap, so the order
        /// changes no result. Neutral comes back only for two identical birds or a value outside
        /// the five. Example: Vulture and Crow are enemies in the bright half and friends in the
        /// dark half.
        /// </summary>
        public static BirdRelationship GetBirdRelationship(Bird bird1, Bird bird2, MoonStatus moon)
        {
            if (IsBirdFriend(bird1, bird2, moon))
                return BirdRelationship.Friend;
            if (IsBirdEnemy(bird1, bird2, moon))
                return BirdRelationship.Enemy;
            return BirdRelationship.Neutral;
        }

        /// <summary>
        /// Splits sunrise to sunset into five equal day watches and sunset to next sunrise into
        /// five equal night watches, returning all ten in time order: indices 0-4 daylight, 5-9
        /// night. The next sunrise must be a clock hour, not already past 24. Example: sunrise 6,
        /// sunset 18, next sunrise 6 gives 2.4-hour watches 6-8.4 ... 15.6-18, then 18-20.4 ...
        /// 27.6-30.
        /// </summary>
        public static List<PanchPakshi.YamaTime> GetYamasDuration(double sunRise1, double sunset, double sunRise2)
        {
            List<PanchPakshi.YamaTime> yamas = new List<YamaTime>();
            double timeday = sunset - sunRise1;
            // Adding 24 places the next sunrise on the following day, so a night from 18 to 6
            // measures 12 hours rather than -12.
            double timeDNight = (sunRise2+24) - sunset;
            double partDay = timeday / YAMASINDINA;
            double partNight = timeDNight / YAMASINDINA;
            // Each watch starts where the last ended, so consecutive watches share their boundary
            // value.
            double time=sunRise1;

            int i = 1;
            for (; i <= YAMASINDINA; i++)
            {
                PanchPakshi.YamaTime yama;
                yama.StartTime = time;
                time += partDay;
                yama.EndTime = time;
                yamas.Add(yama);
            }

            // Night restarts from sunset itself rather than from the accumulated day total, so
            // rounding from five additions doesn't carry into the night watches.
            time = sunset;
            for (i = 1; i <= YAMASINDINA; i++)
            {
                PanchPakshi.YamaTime yama;
                yama.StartTime = time;
                time += partNight;
                yama.EndTime = time;
                yamas.Add(yama);
            }

            return yamas;
        }

        /// <summary>
        /// Returns the same bird as GetFirstBirdForDay for every weekday, moon half and day/night,
        /// but takes day/night before moon. Both DayReport passes call it with DayNight.Day, so
        /// Ruling always holds the daytime bird.
        /// </summary>
        public static PanchPakshi.Bird GetRulingBirdForDay(DayOfWeek day, PanchPakshi.DayNight dayN, PanchPakshi.MoonStatus moon)
        {
            if(moon==MoonStatus.BrightHalf)
            {
                if(dayN==DayNight.Day)
                {
                    return day switch
                    {
                        System.DayOfWeek.Sunday => Bird.Vulture,
                        System.DayOfWeek.Monday => Bird.Owl,
                        System.DayOfWeek.Tuesday => Bird.Vulture,
                        System.DayOfWeek.Wednesday => Bird.Owl,
                        System.DayOfWeek.Thursday => Bird.Crow,
                        System.DayOfWeek.Friday => Bird.Rooster,
                        System.DayOfWeek.Saturday => Bird.Peacock,
                        _ => 0,
                    };
                }
                else
                {
                    return day switch
                    {
                        System.DayOfWeek.Sunday => Bird.Crow,
                        System.DayOfWeek.Monday => Bird.Rooster,
                        System.DayOfWeek.Tuesday => Bird.Crow,
                        System.DayOfWeek.Wednesday => Bird.Rooster,
                        System.DayOfWeek.Thursday => Bird.Peacock,
                        System.DayOfWeek.Friday => Bird.Vulture,
                        System.DayOfWeek.Saturday => Bird.Owl,
                        _ => 0,
                    };
                }
            }
            else
            {
                if(dayN==DayNight.Day)
                {
                    return day switch
                    {
                        System.DayOfWeek.Sunday => Bird.Rooster,
                        System.DayOfWeek.Monday => Bird.Peacock,
                        System.DayOfWeek.Tuesday => Bird.Rooster,
                        System.DayOfWeek.Wednesday => Bird.Crow,
                        System.DayOfWeek.Thursday => Bird.Owl,
                        System.DayOfWeek.Friday => Bird.Vulture,
                        System.DayOfWeek.Saturday => Bird.Peacock,
                        _ => 0,
                    };
                }
                else
                {
                    return day switch
                    {
                        System.DayOfWeek.Sunday => Bird.Vulture,
                        System.DayOfWeek.Monday => Bird.Rooster,
                        System.DayOfWeek.Tuesday => Bird.Vulture,
                        System.DayOfWeek.Wednesday => Bird.Owl,
                        System.DayOfWeek.Thursday => Bird.Crow,
                        System.DayOfWeek.Friday => Bird.Peacock,
                        System.DayOfWeek.Saturday => Bird.Rooster,
                        _ => 0,
                    };
                }
            }
        }

        /// <summary>
        /// Chooses by weekday and moon half only, with no day/night split. Wednesday gives Peacock
        /// in either half, the only weekday whose bird is the same in both.
        /// </summary>
        public static PanchPakshi.Bird GetImmuneBirdForDay(DayOfWeek day, PanchPakshi.MoonStatus moon)
        {
            if (moon == MoonStatus.BrightHalf)
            {
                return day switch
                {
                    System.DayOfWeek.Sunday => Bird.Owl,
                    System.DayOfWeek.Monday => Bird.Crow,
                    System.DayOfWeek.Tuesday => Bird.Rooster,
                    System.DayOfWeek.Wednesday => Bird.Peacock,
                    System.DayOfWeek.Thursday => Bird.Vulture,
                    System.DayOfWeek.Friday => Bird.Owl,
                    System.DayOfWeek.Saturday => Bird.Vulture,
                    _ => 0,
                };
            }
            else
            {
                return day switch
                {
                    System.DayOfWeek.Sunday => Bird.Crow,
                    System.DayOfWeek.Monday => Bird.Owl,
                    System.DayOfWeek.Tuesday => Bird.Vulture,
                    System.DayOfWeek.Wednesday => Bird.Peacock,
                    System.DayOfWeek.Thursday => Bird.Rooster,
                    System.DayOfWeek.Friday => Bird.Peacock,
                    System.DayOfWeek.Saturday => Bird.Rooster,
                    _ => 0,
                };
            }
        }

        /// <summary>
        /// Steps pos places from refActivity's index and wraps the result into 0-4, so an offset of
        /// any size or sign lands in range. Example: bright-half day order Eating, Walking, Ruling,
        /// Sleeping, Dying with reference Ruling (index 2): pos 4 gives 6, wrapped to 1, Walking;
        /// pos -3 gives -1, wrapped to 4, Dying.
        /// </summary>
        public static PanchPakshi.Activity GetActivityByRefPos(int pos, PanchPakshi.Activity refActivity, List<PanchPakshi.Activity> order)
        {
            // pos may be positive or negative
            var refPos = order.FindIndex(x => x == refActivity);

            // If refActivity isn't in order, FindIndex gave -1, so counting starts one place
            // before index 0.
            pos = refPos + pos;

            // Together the two loops act as a modulo that also handles negatives; they assume
            // order holds exactly ACTIVITYCOUNT entries.
            while (pos < 0)
                pos += PanchPakshi.ACTIVITYCOUNT;

            while (pos > PanchPakshi.ACTIVITYCOUNT - 1)
                pos -= PanchPakshi.ACTIVITYCOUNT;

            return order[pos];
        }

        /// <summary>
        /// Same wrapping step as GetActivityByRefPos over a bird order. Example: order Vulture,
        /// Owl, Crow, Rooster, Peacock with reference Crow (index 2) and pos 3 gives 5, wrapped to
        /// 0, Vulture.
        /// </summary>
        public static PanchPakshi.Bird GetBirdByRefPos(int pos, PanchPakshi.Bird refBird, List<PanchPakshi.Bird> order)
        {
            var refPos = order.FindIndex(x => x == refBird);

            pos = refPos + pos;

            while (pos < 0)
                pos += PanchPakshi.BIRDCOUNT;

            while (pos > PanchPakshi.BIRDCOUNT - 1)
                pos -= PanchPakshi.BIRDCOUNT;

            return order[pos];

        }

        /// <summary>
        /// Positions count from 1 as ForEach walks the list, so the difference lies between -4 and
        /// 4; a negative result is fine because the RefPos helpers wrap it. A bird missing from
        /// order keeps position 0. Example: order Vulture, Owl, Crow, Rooster, Peacock with bird1
        /// Crow (3) and bird2 Owl (2) gives -1.
        /// </summary>
        public static int GetBirdPosition(PanchPakshi.Bird bird1, PanchPakshi.Bird bird2, List<PanchPakshi.Bird> order)
        {
            // returns bird2's position from bird1's

            int bird1Pos=0;
            int bird2Pos=0;
            int ord = 0;

            order.ForEach((bird) =>
            {
                ord++;
                if (bird == bird1)
                    bird1Pos = ord;
                if (bird == bird2)
                    bird2Pos = ord;
            });

            return bird2Pos - bird1Pos;
        }

        /// <summary>
        /// Schedule for one chosen bird over a sunrise-to-sunrise span: the constructor fills
        /// Activities with five day entries followed by five night entries. Each entry is a watch
        /// with its main activity and five sub-periods, and Ruling and Immune are set along the
        /// way.
        /// </summary>
        public class DayReport
        {
            /// <summary>
            /// One timed span with its bird and activity; Start and End use the same hour units as
            /// the watch times.
            /// </summary>
            public struct BirdActivity
            {
                public double Start;
                public double End;
                public PanchPakshi.Bird Bird;
                public Activity Activity;
            }

            /// <summary>
            /// One watch: ActivityMain carries the tracked bird, its activity and the watch's
            /// bounds, and ActivitiesSub holds the five sub-periods in time order.
            /// </summary>
            public struct DayActivity
            {
                public BirdActivity ActivityMain;
                public List<BirdActivity> ActivitiesSub;
            }

            /// <summary>
            /// Both passes write these from the same weekday and moon inputs, so the night pass
            /// rewrites them with equal values.
            /// </summary>
            public PanchPakshi.Bird Ruling;
            public PanchPakshi.Bird Immune;

            /// <summary>
            /// The bird the report tracks; each pass measures its distance from that pass's
            /// starting bird.
            /// </summary>
            public PanchPakshi.Bird BirdFor;

            /// <summary>
            /// The day pass runs before the night pass so Activities holds the ten watches in time
            /// order, indices 0-4 daylight and 5-9 night.
            /// </summary>
            public DayReport(double sunRise1, double sunset, double sunRise2, PanchPakshi.MoonStatus moon, DayOfWeek weekday, PanchPakshi.Bird bird)
            {
                SunRise = sunRise1;
                SunSet = sunset;
                SunRise2 = sunRise2;
                BirdFor = bird;

                // GetYamasDuration always returns ten entries; the night pass relies on that when
                // it takes five starting at index 5.
                var Yamas = PanchPakshi.GetYamasDuration(sunRise1, sunset, sunRise2);

                Activities = new List<DayActivity>();

                Activities.AddRange(GetDayActivities(sunRise1, sunset, sunRise2, moon, weekday, bird, Yamas));

                Activities.AddRange(GetNightActivities(sunRise1, sunset, sunRise2, moon, weekday, bird, Yamas));

            }

            /// <summary>
            /// Stored as given, so SunRise2 keeps its clock-hour form while night times in
            /// Activities run past 24.
            /// </summary>
            public readonly double SunRise;
            public readonly double SunSet;
            public readonly double SunRise2;

            /// <summary>
            /// Holds ten DayActivity entries once the constructor has finished.
            /// </summary>
            public List<DayActivity> Activities;

            /// <summary>
            /// Builds the five night entries the same way GetDayActivities builds the day ones, but
            /// with the night orders, the night starting bird and the night sub-period weights.
            /// </summary>
            private List<DayActivity> GetNightActivities(double sunRise1, double sunset, double sunRise2, PanchPakshi.MoonStatus moon, DayOfWeek weekday, PanchPakshi.Bird bird, List<PanchPakshi.YamaTime> Yamas)
            {
                var activities = new List<DayActivity>();
                // The night watches are Yamas 5-9, as many as the day's.
                Yamas = Yamas.GetRange(YAMASINDINA, YAMASINDINA);

                var FirstBird = PanchPakshi.GetFirstBirdForDay(weekday, moon, PanchPakshi.DayNight.Night);

                var birdOrder = GetBirdOrder(PanchPakshi.DayNight.Night, moon);

                var order = GetActivityOrder(PanchPakshi.DayNight.Night, moon);

                // Every activity order starts with Eating, so the starting bird does Eating in the
                // first watch and every other bird is offset from it.
                var refActivity = order[0];

                // Distance from the night's starting bird to the tracked bird in the night order;
                // this becomes the activity offset for the first night watch.
                int birdPos = GetBirdPosition(FirstBird, bird, birdOrder);

                var mainActivity = GetActivityByRefPos(birdPos, refActivity, order);

                // Uses DayNight.Day, the same call the day pass makes.
                Ruling = GetRulingBirdForDay(weekday, PanchPakshi.DayNight.Day, moon);

                Immune = GetImmuneBirdForDay(weekday, moon);

                // A struct local: all its fields are set before the first Add, and Add stores a
                // copy. Reusing main for later watches therefore leaves earlier entries unchanged,
                // and each entry keeps the new ActivitiesSub list built for it.
                DayActivity main;

                main.ActivityMain.Activity = mainActivity;
                main.ActivityMain.Bird = bird;
                main.ActivityMain.Start = Yamas[0].StartTime;
                main.ActivityMain.End = Yamas[0].EndTime;

                var dura = Yamas[0].EndTime - Yamas[0].StartTime;

                main.ActivitiesSub = GetSubActivities(mainActivity, Yamas[0], bird, PanchPakshi.DayNight.Night, moon, order, birdOrder,
                                                              Yamas[0].StartTime, dura);
                                
                activities.Add(main);

                var i = 1;
                // Watch i shifts the tracked bird i steps further along the activity order, at
                // offset i + birdPos, wrapped into the five entries.
                for (; i < YAMASINDINA; i++)
                {
                    main.ActivityMain.Activity = GetActivityByRefPos(i + birdPos, refActivity, order);
                    main.ActivityMain.Bird = bird;
                    main.ActivityMain.Start = Yamas[i].StartTime;
                    main.ActivityMain.End = Yamas[i].EndTime;

                    dura = Yamas[i].EndTime - Yamas[i].StartTime;

                    var time = Yamas[i].StartTime;

                    main.ActivitiesSub = GetSubActivities(main.ActivityMain.Activity, Yamas[i], bird, PanchPakshi.DayNight.Night, moon, order,
                                                                  birdOrder, time, dura);
                    activities.Add(main);


                }


                return activities;
            }

            /// <summary>
            /// Example: bright half, Sunday, tracked bird Crow. The starting bird is Vulture, and
            /// Crow is 2 places after it in Vulture, Owl, Crow, Rooster, Peacock. With activities
            /// Eating, Walking, Ruling, Sleeping, Dying, the five day watches give Ruling,
            /// Sleeping, Dying, then wrap to Eating and Walking.
            /// </summary>
            private List<DayActivity> GetDayActivities(double sunRise1, double sunset, double sunRise2, PanchPakshi.MoonStatus moon, DayOfWeek weekday, PanchPakshi.Bird bird, List<PanchPakshi.YamaTime> Yamas)
            {
                var activities = new List<DayActivity>();

                var FirstBird = PanchPakshi.GetFirstBirdForDay(weekday, moon, PanchPakshi.DayNight.Day);

                var birdOrder = GetBirdOrder(PanchPakshi.DayNight.Day, moon);

                var order = GetActivityOrder(PanchPakshi.DayNight.Day, moon);

                var refActivity = order[0];

                // birdPos is negative when the tracked bird comes before the starting bird in the
                // order; GetActivityByRefPos wraps it.
                int birdPos = GetBirdPosition(FirstBird, bird, birdOrder);

                var mainActivity = GetActivityByRefPos(birdPos, refActivity, order);

                Ruling = GetRulingBirdForDay(weekday, PanchPakshi.DayNight.Day, moon);

                Immune = GetImmuneBirdForDay(weekday, moon);

                DayActivity main;

   
                main.ActivityMain.Activity = mainActivity;
                main.ActivityMain.Bird = bird;
                main.ActivityMain.Start = Yamas[0].StartTime;
                main.ActivityMain.End = Yamas[0].EndTime;

                // The watch length that GetSubActivities divides by the weights from
                // GetSubActiDura.
                var dura = Yamas[0].EndTime - Yamas[0].StartTime;

                main.ActivitiesSub = GetSubActivities(mainActivity, Yamas[0], bird, PanchPakshi.DayNight.Day, moon, order, birdOrder,
                                                              Yamas[0].StartTime, dura);




                activities.Add(main);

                var i = 1;
                for (; i < YAMASINDINA; i++)
                {
                    // Same per-watch shift as the night loop: offset i + birdPos from Eating.
                    main.ActivityMain.Activity = GetActivityByRefPos(i + birdPos, refActivity, order);
                    main.ActivityMain.Bird = bird;
                    main.ActivityMain.Start = Yamas[i].StartTime;
                    main.ActivityMain.End = Yamas[i].EndTime;

                    var time = Yamas[i].StartTime;

                    dura = Yamas[i].EndTime - Yamas[i].StartTime;

                    main.ActivitiesSub = GetSubActivities(main.ActivityMain.Activity, Yamas[i], bird, PanchPakshi.DayNight.Day, moon, order,
                                                                  birdOrder, time, dura);



                    activities.Add(main);

                }


                return activities;
            }

            /// <summary>
            /// Splits one watch into five consecutive sub-periods: sub-period i takes the activity
            /// i places after the main activity and the bird i places after the tracked bird. The
            /// first is therefore the tracked bird doing its main activity. Example: a 2.4-hour
            /// bright-half day watch with Crow on Ruling gives Crow/Ruling 0.8, Rooster/Sleeping
            /// 0.3, Peacock/Dying 0.2, Vulture/Eating 0.5 and Owl/Walking 0.6 hours.
            /// </summary>
            private List<BirdActivity> GetSubActivities(PanchPakshi.Activity activity, PanchPakshi.YamaTime Yama, PanchPakshi.Bird bird, PanchPakshi.DayNight dayN, PanchPakshi.MoonStatus moon, List<PanchPakshi.Activity> order, List<PanchPakshi.Bird> birdOrder, double start, double dura)
            {
                var activities = new List<BirdActivity>();
                

                for (int i = 0; i < ACTIVITYCOUNT; i++)
                {
                    BirdActivity subActivity;
                    
                    subActivity.Activity = GetActivityByRefPos(i, activity, order);
                    subActivity.Bird = GetBirdByRefPos(i, bird, birdOrder);
                    // The weight is looked up by the sub-period's own activity, not the watch's
                    // main activity.
                    double duration = dura * GetSubActiDura(subActivity.Activity, dayN, moon);

                    subActivity.Start = start;
                    subActivity.End = start + duration;
                                        
                    // start is the method's own copy of the argument; advancing it chains each
                    // sub-period to the end of the one before.
                    start = subActivity.End;

                    activities.Add(subActivity);

                }


                return activities;
            }
        }


        /// <summary>
        /// A timed span with a bird and activity, carrying the same four values as
        /// DayReport.BirdActivity under different field names.
        /// </summary>
        public struct YamaDetail
        {
            public double TimeStart;
            public double TimeEnd;
            public PanchPakshi.Bird Bird;
            public PanchPakshi.Activity Activity;

        }
    }
}
