/*
 * Scores the marriage compatibility of two charts, the boy's and the girl's, by building one
 * nested scorer object per kuta. Each scorer does all its work in its own constructor. The
 * Marriage class creates the scorers in Compute, sums eight of them into Total, and measures that
 * Total against MaxTotal. Rajju, Mahendra, StreeDeergha and Vedha are built alongside the others
 * and exposed, but they never enter Total. Compute then records each chart's Manglik status in
 * North mode, which the two alternative Manglik methods can overwrite. All results are cached
 * snapshots, so they reflect new charts only after Compute runs again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static HoroCalc202x2.HoroCalc;


// --------------------------------------------------------------------
namespace HoroCalc202x2
// --------------------------------------------------------------------
{

    // +--------------------------------------+
    // | CLASS MARRIAGE                       |
    // +--------------------------------------+

    public class Marriage
    {
        /// <summary>
        /// Every kuta reads both charts. Replacing either one through its setter leaves every
        /// cached result unchanged until Compute is called again.
        /// </summary>
        public BasicAstroFactors Boy { get; set; }
        public BasicAstroFactors Girl { get; set; }
        /// <summary>
        /// Backing fields for the scorer objects. The constructor always runs Compute, so these are
        /// populated on any constructed instance.
        /// </summary>
        private Varna _VarnaKuta;
        public Varna VarnaKuta
        {
            get
            {
                return _VarnaKuta;
            }
        }
        private Vashya _VashyaKuta;
        public Vashya VashyaKuta
        {
            get
            {
                return _VashyaKuta;
            }
        }
        private Tara _TaraKuta;
        public Tara TaraKuta
        {
            get
            {
                return _TaraKuta;
            }
        }
        private Yoni _YoniKuta;
        public Yoni YoniKuta
        {
            get
            {
                return _YoniKuta;
            }
        }

        private GrahaMaitri _GrahaMaitriKuta;
        public GrahaMaitri GrahaMaitriKuta
        {
            get
            {
                return _GrahaMaitriKuta;
            }
        }

        private Gana _GanaKuta;
        public Gana GanaKuta
        {
            get
            {
                return _GanaKuta;
            }
        }

        private Rasi _RasiKuta;
        public Rasi RasiKuta
        {
            get
            {
                return _RasiKuta;
            }
        }

        private Nadi _NadiKuta;
        public Nadi NadiKuta
        {
            get
            {
                return _NadiKuta;
            }
        }


        /// <summary>
        /// Each of these four scorers yields only 0 or 1, so they act as pass/fail flags rather
        /// than points.
        /// </summary>
        private Rajju _RajjuKuta;
        public Rajju RajjuKuta
        {
            get
            {
                return _RajjuKuta;
            }
        }


        private Mahen _MahendraKuta;
        public Mahen MahendraKuta
        {
            get
            {
                return _MahendraKuta;
            }
        }

        private StreeDeergha _StreeDeerghaKuta;
        public StreeDeergha StreeDeerghaKuta
        {
            get
            {
                return _StreeDeerghaKuta;
            }
        }

        private Vedha _VedhaKuta;
        public Vedha VedhaKuta
        {
            get
            {
                return _VedhaKuta;
            }
        }

        /// <summary>
        /// Sum of the eight weighted kuta scores, refreshed only by Compute.
        /// </summary>
        private double _Total;

        public double Total
        {
            get
            {
                return _Total;
            }
        }

        /// <summary>
        /// Holds the result of whichever Manglik method ran last, and Compute always ends with the
        /// full variant.
        /// </summary>
        private HoroCalc.Manglik _ManglikBoy;
        private HoroCalc.Manglik _ManglikGirl;
        public HoroCalc.Manglik ManglikBoy
        {
            get {  return _ManglikBoy; }
        }
        public HoroCalc.Manglik ManglikGirl
        {
            get { return _ManglikGirl; }
        }


        /// <summary>
        /// Equals the eight summed maxima, 1+2+3+4+5+6+7+8. Each kuta's score lies between 0 and
        /// its MaxScore, so Total lies between 0 and 36.
        /// </summary>
        public double MaxTotal
        {
            get
            {
                return 36;
            }
        }

        /// <summary>
        /// The boy's chart comes first. Several kutas are not symmetric, so swapping the arguments
        /// can change Total.
        /// </summary>
        public Marriage(BasicAstroFactors boyPl, BasicAstroFactors girlPl)
        {
            Boy = boyPl;
            Girl = girlPl;
            Compute();
        }

        /// <summary>
        /// Rebuilds every kuta from the current Boy and Girl, then recomputes Total and the full
        /// Manglik status. Each kuta constructor scores independently, so their order doesn't
        /// matter, but Total must be computed after all eight exist.
        /// </summary>
        public void Compute()
        {
            _VarnaKuta = new Varna(Boy, Girl);
            _VashyaKuta = new Vashya(Boy, Girl);
            _TaraKuta = new Tara(Boy, Girl);
            _YoniKuta = new Yoni(Boy, Girl);
            _GrahaMaitriKuta = new GrahaMaitri(Boy, Girl);
            _GanaKuta = new Gana(Boy, Girl);
            _RasiKuta = new Rasi(Boy, Girl);
            _NadiKuta = new Nadi(Boy, Girl);
            
            _RajjuKuta = new Rajju(Boy, Girl);
            _MahendraKuta = new Mahen(Boy, Girl);
            _StreeDeerghaKuta = new StreeDeergha(Boy, Girl);
            _VedhaKuta = new Vedha(Boy, Girl);

            // Example: all eight at maximum give 36, while a pair sharing a Nadi loses 8 points
            // from that single term.
            _Total = VarnaKuta.Score + VashyaKuta.Score + TaraKuta.Score +
                    YoniKuta.Score + GrahaMaitriKuta.Score + GanaKuta.Score +
                    RasiKuta.Score + NadiKuta.Score;

            // Runs last, so it replaces any earlier no-Venus or no-Venus-no-Moon result. Call
            // those variants after Compute if they are wanted.
            ComputeManglik();
        }

        /// <summary>
        /// Full Manglik check for both charts in North mode. It touches neither Total nor any kuta.
        /// </summary>
        public void ComputeManglik()
        {
            _ManglikBoy = Boy.GetManglikStatus(CalculationMode.North);
            _ManglikGirl = Girl.GetManglikStatus(CalculationMode.North);
        }

        /// <summary>
        /// Alternative to ComputeManglik that replaces both stored statuses with the chart's
        /// no-Venus result. It stays in effect only until the next Compute or other Manglik call.
        /// </summary>
        public void ComputeManglikNoVenus()
        {
            _ManglikBoy = Boy.GetManglikStatusNoVenus(CalculationMode.North);
            _ManglikGirl = Girl.GetManglikStatusNoVenus(CalculationMode.North);
        }

        /// <summary>
        /// Like the no-Venus variant, but it uses the chart method that also excludes the Moon.
        /// Whichever of the three Manglik methods ran last decides ManglikBoy and ManglikGirl.
        /// </summary>
        public void ComputeManglikNoVenusNoMoon()
        {
            _ManglikBoy = Boy.GetManglikStatusNoVenusNoMoon(CalculationMode.North);
            _ManglikGirl = Girl.GetManglikStatusNoVenusNoMoon(CalculationMode.North);
        }

        /// <summary>
        /// Common shape of every kuta scorer, giving which kuta it is, the points earned and the
        /// points possible, so the scorers can be handled uniformly.
        /// </summary>
        public interface IGuna
        {
            MarriageKutas Type { get; }
            double Score { get; }
            double MaxScore { get; }
        }

        /// <summary>
        /// Scores 1 when the boy's varna enum value is less than or equal to the girl's, otherwise
        /// 0. The outcome therefore depends on the declaration order of HoroCalc.Varna, and equal
        /// varnas always score 1.
        /// </summary>
        public class Varna : IGuna
        {
            private MarriageKutas _Type;
            private double _Score;
            private const double _MAXSCORE = 1;
            private HoroCalc.Varna _Boy;
            private HoroCalc.Varna _Girl;

            public BasicAstroFactors BasicBoy { get; set; }
            public BasicAstroFactors BasicGirl { get; set; }

            /// <summary>
            /// Like every kuta, this constructor scores at once. Compute is private, so later
            /// reassigning BasicBoy or BasicGirl doesn't refresh Boy, Girl or Score.
            /// </summary>
            public Varna(BasicAstroFactors boyPl, BasicAstroFactors girlPl)
            {
                BasicBoy = boyPl;
                BasicGirl = girlPl;
                Compute();
            }

            private void Compute()
            {
                _Boy = BasicBoy.GetVarna(CalculationMode.North);
                _Girl = BasicGirl.GetVarna(CalculationMode.North);
                _Type = MarriageKutas.Varna;
                if (BasicBoy.GetVarna(CalculationMode.North) <=
                    BasicGirl.GetVarna(CalculationMode.North))
                {
                    _Score = _MAXSCORE;
                }
                else
                {
                    _Score = 0;
                }
            }

            public HoroCalc.Varna Boy
            {
                get
                {
                    return _Boy;
                }
            }

            public HoroCalc.Varna Girl
            {
                get
                {
                    return _Girl;
                }

            }
            public MarriageKutas Type
            {
                get
                {
                    return _Type;
                }
            }

            public double Score
            {
                get
                {
                    return _Score;
                }
            }

            public double MaxScore
            {
                get
                {
                    return _MAXSCORE;
                }
            }
        }

        /// <summary>
        /// Scores the pair of Vasya categories from five blocks of checks, with the boy's category
        /// picking the block. The result is not symmetric: a Manav boy with a Chatuspad girl earns
        /// 1, but a Chatuspad boy with a Manav girl earns 0.5.
        /// </summary>
        public class Vashya : IGuna
        {
            private MarriageKutas _Type;
            private double _Score;
            private const double _MAXSCORE = 2;
            private Vasya _Boy;
            private Vasya _Girl;
            
            public BasicAstroFactors BasicBoy { get; set; }
            public BasicAstroFactors BasicGirl { get; set; }

            public Vashya(BasicAstroFactors boyPl, BasicAstroFactors girlPl)
            {
                BasicBoy = boyPl;
                BasicGirl = girlPl;
                Compute();
            }

            private void Compute()
            {
                // Uses each chart's ready-made Vasya property rather than deriving a category from
                // a nakshatra or sign.
                _Boy = BasicBoy.Vasya;
                _Girl = BasicGirl.Vasya;
                _Type = MarriageKutas.Vashya;

                // If either category is none of the five listed, no branch assigns a value and
                // _Score keeps its default of 0.
                if (_Boy == Vasya.Manav)
                {
                    if (_Girl == Vasya.Manav) { _Score = 2; }
                    if (_Girl == Vasya.Chatuspad) { _Score = 1; }
                    if (_Girl == Vasya.Jalchar) { _Score = 0.5; }
                    if (_Girl == Vasya.Keet) { _Score = 1; }
                    if (_Girl == Vasya.Vanachar) { _Score = 0; }
                }
                else if (_Boy == Vasya.Chatuspad)
                {
                    if (_Girl == Vasya.Manav) { _Score = 0.5; }
                    if (_Girl == Vasya.Chatuspad) { _Score = 2; }
                    if (_Girl == Vasya.Jalchar) { _Score = 2; }
                    if (_Girl == Vasya.Keet) { _Score = 2; }
                    if (_Girl == Vasya.Vanachar) { _Score = 0; }
                }
                else if (_Boy == Vasya.Jalchar)
                {
                    if (_Girl == Vasya.Manav) { _Score = 0.5; }
                    if (_Girl == Vasya.Chatuspad) { _Score = 2; }
                    if (_Girl == Vasya.Jalchar) { _Score = 2; }
                    if (_Girl == Vasya.Keet) { _Score = 2; }
                    if (_Girl == Vasya.Vanachar) { _Score = 0; }
                }
                else if (_Boy == Vasya.Keet)
                {
                    if (_Girl == Vasya.Manav) { _Score = 1; }
                    if (_Girl == Vasya.Chatuspad) { _Score = 2; }
                    if (_Girl == Vasya.Jalchar) { _Score = 2; }
                    if (_Girl == Vasya.Keet) { _Score = 2; }
                    if (_Girl == Vasya.Vanachar) { _Score = 0.5; }
                }
                else if (_Boy == Vasya.Vanachar)
                {
                    if (_Girl == Vasya.Manav) { _Score = 0; }
                    if (_Girl == Vasya.Chatuspad) { _Score = 0; }
                    if (_Girl == Vasya.Jalchar) { _Score = 0.5; }
                    if (_Girl == Vasya.Keet) { _Score = 0.5; }
                    if (_Girl == Vasya.Vanachar) { _Score = 2; }
                }

                _Boy = BasicBoy.Vasya;
                _Girl = BasicGirl.Vasya;

            }

            public Vasya Boy
            {
                get
                {
                    return _Boy;
                }
            }

            public Vasya Girl
            {
                get
                {
                    return _Girl;
                }

            }
            public MarriageKutas Type
            {
                get
                {
                    return _Type;
                }
            }

            public double Score
            {
                get
                {
                    return _Score;
                }
            }

            public double MaxScore
            {
                get
                {
                    return _MAXSCORE;
                }
            }
        }

        /// <summary>
        /// Counts the stars from one nakshatra to the other in each direction and reduces each
        /// count to a tara position. It scores 1.5 if either direction lands on 3, 5 or 7,
        /// otherwise the full 3, so it never scores 0.
        /// </summary>
        public class Tara : IGuna
        {
            private MarriageKutas _Type;
            private double _Score;
            private const double _MAXSCORE = 3;
            private HoroCalc.Tara _Boy;
            private HoroCalc.Tara _Girl;
            
            public BasicAstroFactors BasicBoy { get; set; }
            public BasicAstroFactors BasicGirl { get; set; }

            public Tara(BasicAstroFactors boyPl, BasicAstroFactors girlPl)
            {
                BasicBoy = boyPl;
                BasicGirl = girlPl;
                Compute();
            }


            private void Compute()
            {
                // tara1 counts from the girl's star to the boy's and tara2 counts the reverse.
                // Both counts are inclusive, hence the +1.
                int tara1 = 0; int tara2 = 0;
                int valeNks = (int)BasicBoy.Nakshatra; int girlNks = (int)BasicGirl.Nakshatra;

                if (valeNks >= girlNks)
                {
                    tara1 = valeNks - girlNks + 1;
                }
                else
                {
                    // When the boy's number is lower, the count wraps by adding 9. Example: boy 2,
                    // girl 5 gives 2 + 9 - 5 + 1 = 7.
                    tara1 = valeNks + 9 - girlNks + 1;
                }
                // Brings the count into 1..9, with an exact multiple of 9 becoming 9 instead of 0,
                // so 10 becomes 1 and 18 becomes 9. C#'s % keeps the sign of the dividend, so a
                // negative count stays negative here and goes to ExpungeCustom as it is.
                tara1 = tara1 % 9;
                if (tara1 == 0) { tara1 = 9; }
                // The value returned by ExpungeCustom, not the raw remainder, is what becomes _Boy
                // and drives the score below.
                tara1 = (int)Functions.ExpungeCustom(tara1, 9);
                _Boy = (HoroCalc.Tara)tara1;

                if (girlNks >= valeNks)
                {
                    tara2 = girlNks - valeNks + 1;
                }
                else
                {
                    tara2 = girlNks + 9 - valeNks + 1;
                }
                tara2 = tara2 % 9;
                if (tara2 == 0) { tara2 = 9; }
                tara2 = (int)Functions.ExpungeCustom(tara2, 9);

                _Girl = (HoroCalc.Tara)tara2;

                // tara2 is checked first, and a 3, 5 or 7 there fixes the score at 1.5.
                switch (tara2)
                {
                    case 3:
                    case 5:
                    case 7:
                        _Score = 1.5;
                        break;
                    default:
                        _Score = 3;
                        break;
                }

                // tara1 is consulted only when tara2 gave the full 3, so one poor direction is
                // enough to halve the score. Example: tara2 = 2 gives 3, then tara1 = 5 lowers it
                // to 1.5, whereas tara1 = 1 with tara2 = 4 keeps 3. The exact comparison works
                // because only the literals 1.5 and 3 are ever assigned.
                if (_Score != 1.5)
                {
                    switch (tara1)
                    {
                        case 3:
                        case 5:
                        case 7:
                            _Score = 1.5;
                            break;
                        default:
                            _Score = 3;
                            break;
                    }
                }
                _Type = MarriageKutas.Tara;
            }

            public HoroCalc.Tara Boy
            {
                get
                {
                    return _Boy;
                }
            }

            public HoroCalc.Tara Girl
            {
                get
                {
                    return _Girl;
                }

            }
            public MarriageKutas Type
            {
                get
                {
                    return _Type;
                }
            }

            public double Score
            {
                get
                {
                    return _Score;
                }
            }

             public double MaxScore
            {
                get
                {
                    return _MAXSCORE;
                }
            }
        }

        /// <summary>
        /// Scores from a 14-by-14 matrix, with the boy's yoni group as the row and the girl's as
        /// the column. The Boy and Girl properties expose the charts' Yoni values, while the lookup
        /// uses GetYoniGroup of each nakshatra.
        /// </summary>
        public class Yoni : IGuna
        {
            private MarriageKutas _Type;
            private double _Score;
            private const double _MAXSCORE = 4;
            private HoroCalc.Yoni _Boy;
            private HoroCalc.Yoni _Girl;
            
            public BasicAstroFactors BasicBoy { get; set; }
            public BasicAstroFactors BasicGirl { get; set; }

            public Yoni(BasicAstroFactors boyPl, BasicAstroFactors girlPl)
            {
                BasicBoy = boyPl;
                BasicGirl = girlPl;
                Compute();
            }

            /// <summary>
            /// Every diagonal entry is 4, the maximum, so two charts in the same group always score
            /// full. Each instance gets its own list from this initializer, which runs before the
            /// constructor calls Compute, so edits made to it afterwards don't change Score.
            /// </summary>
            public List<List<int>> YoniScore = new List<List<int>>
            { 
                new List<int>{4, 2, 3, 2, 2, 3, 3, 3, 1, 1, 3, 2, 2, 1},
                new List<int>{2, 4, 3, 2, 2, 3, 3, 3, 3, 2, 2, 2, 2, 0},
                new List<int>{3, 3, 4, 3, 2, 3, 1, 3, 3, 1, 3, 0, 3, 1},
                new List<int>{2, 2, 3, 4, 2, 2, 1, 1, 2, 2, 2, 2, 0, 2},
                new List<int>{2, 2, 2, 2, 4, 1, 1, 2, 2, 1, 0, 2, 2, 1},
                new List<int>{2, 2, 3, 2, 1, 4, 0, 2, 2, 1, 2, 2, 2, 2},
                new List<int>{2, 2, 2, 1, 1, 0, 4, 2, 2, 2, 2, 2, 2, 1},
                new List<int>{3, 2, 3, 1, 2, 2, 2, 4, 3, 0, 3, 2, 2, 1},
                new List<int>{1, 3, 3, 2, 2, 2, 2, 3, 4, 1, 2, 2, 2, 3},
                new List<int>{1, 2, 1, 2, 1, 1, 2, 0, 1, 4, 2, 1, 2, 2},
                new List<int>{3, 2, 3, 2, 0, 2, 2, 3, 2, 1, 4, 2, 2, 2},
                new List<int>{2, 3, 0, 2, 2, 2, 2, 2, 2, 1, 3, 4, 2, 3},
                new List<int>{2, 2, 3, 0, 2, 2, 2, 3, 2, 2, 2, 4, 4, 2},
                new List<int>{1, 0, 1, 2, 1, 2, 1, 1, 3, 2, 2, 2, 2, 4}
            };

            private void Compute()
            {
                _Boy = BasicBoy.Yoni;
                _Girl = BasicGirl.Yoni;
                _Type = MarriageKutas.Yoni;

                // Groups are taken as 1..14, and subtracting 1 turns them into zero-based indexes.
                // A group outside that range makes the List indexer throw
                // ArgumentOutOfRangeException.
                int grp1 = (int)BasicBoy.GetYoniGroup(BasicBoy.Nakshatra) - 1;
                int grp2 = (int)BasicGirl.GetYoniGroup(BasicGirl.Nakshatra) - 1;

                // Example: groups 1 and 1 read row 0, column 0, which is 4.
                _Score = YoniScore[grp1][grp2];
            }

            public HoroCalc.Yoni Boy
            {
                get
                {
                    return _Boy;
                }
            }

            public HoroCalc.Yoni Girl
            {
                get
                {
                    return _Girl;
                }

            }
            public MarriageKutas Type
            {
                get
                {
                    return _Type;
                }
            }

            public double Score
            {
                get
                {
                    return _Score;
                }
            }

             public double MaxScore
            {
                get
                {
                    return _MAXSCORE;
                }
            }
        }

        /// <summary>
        /// Rates the relation between the ruling planets of the two Moon signs from a 7-by-7 table.
        /// </summary>
        public class GrahaMaitri : IGuna
        {
            private MarriageKutas _Type;
            private double _Score;
            private const double _MAXSCORE = 5;
            
            private PlanetEnu _Boy;
            private PlanetEnu _Girl;

            public BasicAstroFactors BasicBoy { get; set; }
            public BasicAstroFactors BasicGirl { get; set; }

            /// <summary>
            /// Rows and columns follow PlanetEnu values 1..7. The table is symmetric, so swapping
            /// boy and girl gives the same score, and its diagonal is 5, so a shared Moon-sign lord
            /// always scores full.
            /// </summary>
            public List<List<double>> GrahaMaitriScore = new List<List<double>>
            { 
                new List<double>{5, 4, 0, 5, 5, 0, 5},
                new List<double>{4, 5, 5, 0.5, 0.5, 4, 1},
                new List<double>{0, 5, 5, 3, 0.5, 5, 0.5},
                new List<double>{5, 0.5, 3, 5, 5, 0.5, 4},
                new List<double>{5, 0.5, 0.5, 5, 5, 3, 4},
                new List<double>{0, 4, 5, 0.5, 3, 5, 0.5},
                new List<double>{5, 1, 0.5, 4, 4, 0.5, 5}      
            };

            public GrahaMaitri(BasicAstroFactors boyPl, BasicAstroFactors girlPl)
            {
                BasicBoy = boyPl;
                BasicGirl = girlPl;
                Compute();
            }

            private void Compute()
            {
                // Each chart's Moon sign is turned into its ruling planet, and only that lord is
                // scored, not the sign itself.
                _Boy = BasicBoy.GetSignLord(BasicBoy.GetPlanetSign(PlanetEnu.Moon));
                _Girl = BasicGirl.GetSignLord(BasicGirl.GetPlanetSign(PlanetEnu.Moon));
                _Type = MarriageKutas.GrahaMaitri;

                // A lord whose PlanetEnu value falls outside 1..7 makes the List indexer throw.
                int grp1 = (int)_Boy - 1;
                int grp2 = (int)_Girl - 1;

                _Score = GrahaMaitriScore[grp1][grp2];

            }

            public PlanetEnu Boy
            {
                get
                {
                    return _Boy;
                }
            }

            public PlanetEnu Girl
            {
                get
                {
                    return _Girl;
                }

            }
            public MarriageKutas Type
            {
                get
                {
                    return _Type;
                }
            }

            public double Score
            {
                get
                {
                    return _Score;
                }
            }

             public double MaxScore
            {
                get
                {
                    return _MAXSCORE;
                }
            }
        }

        /// <summary>
        /// Scores the two Gana values through nine explicit cases. The results are lopsided: a Deva
        /// boy with a Manushya girl earns 6 but the reverse earns 5, and a Rakshasha boy with a
        /// Deva girl earns 1 but the reverse earns 0.
        /// </summary>
        public class Gana : IGuna
        {
            private MarriageKutas _Type;
            private double _Score;
            private const double _MAXSCORE = 6;
            private HoroCalc.Gana _Boy;
            private HoroCalc.Gana _Girl;
            
            public BasicAstroFactors BasicBoy { get; set; }
            public BasicAstroFactors BasicGirl { get; set; }

            public Gana(BasicAstroFactors boyPl, BasicAstroFactors girlPl)
            {
                BasicBoy = boyPl;
                BasicGirl = girlPl;
                Compute();
            }

            private void Compute()
            {
                _Boy = BasicBoy.Gana;
                _Girl = BasicGirl.Gana;
                _Type = MarriageKutas.Gana;

                // These conditions read the Boy and Girl properties, which return the fields set
                // just above, so those assignments must come first. Any Gana value outside the
                // three leaves _Score at 0.
                if (Boy == HoroCalc.Gana.Deva && Girl == HoroCalc.Gana.Deva) { _Score = 6; }
                if (Boy == HoroCalc.Gana.Deva && Girl == HoroCalc.Gana.Manushya) { _Score = 6; }
                if (Boy == HoroCalc.Gana.Deva && Girl == HoroCalc.Gana.Rakshasha) { _Score = 0; }

                if (Boy == HoroCalc.Gana.Manushya && Girl == HoroCalc.Gana.Deva) { _Score = 5; }
                if (Boy == HoroCalc.Gana.Manushya && Girl == HoroCalc.Gana.Manushya) { _Score = 6; }
                if (Boy == HoroCalc.Gana.Manushya && Girl == HoroCalc.Gana.Rakshasha) { _Score = 0; }

                if (Boy == HoroCalc.Gana.Rakshasha && Girl == HoroCalc.Gana.Deva) { _Score = 1; }
                if (Boy == HoroCalc.Gana.Rakshasha && Girl == HoroCalc.Gana.Manushya) { _Score = 0; }
                if (Boy == HoroCalc.Gana.Rakshasha && Girl == HoroCalc.Gana.Rakshasha) { _Score = 6; }

                
            }

            public HoroCalc.Gana Boy
            {
                get
                {
                    return _Boy;
                }
            }

            public HoroCalc.Gana Girl
            {
                get
                {
                    return _Girl;
                }

            }
            public MarriageKutas Type
            {
                get
                {
                    return _Type;
                }
            }

            public double Score
            {
                get
                {
                    return _Score;
                }
            }

             public double MaxScore
            {
                get
                {
                    return _MAXSCORE;
                }
            }
        }

        /// <summary>
        /// Scores the relative position of the two Moon signs as all or nothing, 7 or 0.
        /// </summary>
        public class Rasi : IGuna
        {
            private MarriageKutas _Type;
            private double _Score;
            private const double _MAXSCORE = 7;
            private Sign _Boy;
            private Sign _Girl;
            
            public BasicAstroFactors BasicBoy { get; set; }
            public BasicAstroFactors BasicGirl { get; set; }

            /// <summary>
            /// Each row is the row above shifted one place right, so the score depends only on how
            /// many signs the girl's Moon sign lies beyond the boy's. It is 7 at 0, 2, 3, 6, 9 or
            /// 10 signs ahead and 0 at 1, 4, 5, 7, 8 or 11. Those offsets pair up as k and 12 minus
            /// k, so the table is also symmetric.
            /// </summary>
            public List<List<int>> RasiScore = new List<List<int>>
            { 
                new List<int> {7, 0, 7, 7, 0, 0, 7, 0, 0, 7, 7, 0},
                new List<int> {0, 7, 0, 7, 7, 0, 0, 7, 0, 0, 7, 7},
                new List<int> {7, 0, 7, 0, 7, 7, 0, 0, 7, 0, 0, 7},
                new List<int> {7, 7, 0, 7, 0, 7, 7, 0, 0, 7, 0, 0},
                new List<int> {0, 7, 7, 0, 7, 0, 7, 7, 0, 0, 7, 0},
                new List<int> {0, 0, 7, 7, 0, 7, 0, 7, 7, 0, 0, 7},
                new List<int> {7, 0, 0, 7, 7, 0, 7, 0, 7, 7, 0, 0},
                new List<int> {0, 7, 0, 0, 7, 7, 0, 7, 0, 7, 7, 0},
                new List<int> {0, 0, 7, 0, 0, 7, 7, 0, 7, 0, 7, 7},
                new List<int> {7, 0, 0, 7, 0, 0, 7, 7, 0, 7, 0, 7},
                new List<int> {7, 7, 0, 0, 7, 0, 0, 7, 7, 0, 7, 0},
                new List<int> {0, 7, 7, 0, 0, 7, 0, 0, 7, 7, 0, 7}
            };

            public Rasi(BasicAstroFactors boyPl, BasicAstroFactors girlPl)
            {
                BasicBoy = boyPl;
                BasicGirl = girlPl;
                Compute();
            }

            private void Compute()
            {
                _Boy = BasicBoy.GetPlanetSign(PlanetEnu.Moon);
                _Girl = BasicGirl.GetPlanetSign(PlanetEnu.Moon);
                _Type = MarriageKutas.Rashi;

                // Signs are treated as numbered from 1. Example: boy in sign 1 and girl in sign 4
                // read row 0, column 3, which is 7, matching an offset of 3.
                int grp1 = (int)_Boy - 1;
                int grp2 = (int)_Girl - 1;

                _Score = RasiScore[grp1][grp2];
            }

            public Sign Boy
            {
                get
                {
                    return _Boy;
                }
            }

            public Sign Girl
            {
                get
                {
                    return _Girl;
                }

            }
            public MarriageKutas Type
            {
                get
                {
                    return _Type;
                }
            }

            public double Score
            {
                get
                {
                    return _Score;
                }
            }

             public double MaxScore
            {
                get
                {
                    return _MAXSCORE;
                }
            }
        }

        /// <summary>
        /// The heaviest kuta at 8 points, scored all or nothing: 8 when the two Nadi values differ
        /// and 0 when they are equal.
        /// </summary>
        public class Nadi : IGuna
        {
            private MarriageKutas _Type;
            private double _Score;
            private const double _MAXSCORE = 8;
            private HoroCalc.Nadi _Boy;
            private HoroCalc.Nadi _Girl;
            
            public BasicAstroFactors BasicBoy { get; set; }
            public BasicAstroFactors BasicGirl { get; set; }
            public Nadi(BasicAstroFactors boyPl, BasicAstroFactors girlPl)
            {
                BasicBoy = boyPl;
                BasicGirl = girlPl;
                Compute();
            }

            private void Compute()
            {
                _Boy = BasicBoy.GetNadi(BasicBoy.Nakshatra);
                _Girl = BasicGirl.GetNadi(BasicGirl.Nakshatra);
                _Type = MarriageKutas.Nadi;

                if (Boy == Girl) 
                { _Score = 0; }
                else
                { _Score = _MAXSCORE; }
            }

            public HoroCalc.Nadi Boy
            {
                get
                {
                    return _Boy;
                }
            }

            public HoroCalc.Nadi Girl
            {
                get
                {
                    return _Girl;
                }

            }
            public MarriageKutas Type
            {
                get
                {
                    return _Type;
                }
            }

            public double Score
            {
                get
                {
                    return _Score;
                }
            }

             public double MaxScore
            {
                get
                {
                    return _MAXSCORE;
                }
            }
        }

        /// <summary>
        /// Pass/fail check on the Rajju value of each nakshatra, giving 1 when they differ and 0
        /// when they are equal.
        /// </summary>
        public class Rajju : IGuna
        {
            private MarriageKutas _Type;
            private double _Score;
            private const double _MAXSCORE = 1;
            private HoroCalc.Rajju _Boy;
            private HoroCalc.Rajju _Girl;
            
            public BasicAstroFactors BasicBoy { get; set; }
            public BasicAstroFactors BasicGirl { get; set; }
            public Rajju(BasicAstroFactors boyPl, BasicAstroFactors girlPl)
            {
                BasicBoy = boyPl;
                BasicGirl = girlPl;
                Compute();
            }

            private void Compute()
            {
                _Boy = BasicBoy.GetRajju(BasicBoy.Nakshatra);
                _Girl = BasicGirl.GetRajju(BasicGirl.Nakshatra);
                _Type = MarriageKutas.Rajju;

                if (Boy == Girl) 
                { _Score = 0; }
                else
                { _Score = _MAXSCORE; }
            }

            public HoroCalc.Rajju Boy
            {
                get
                {
                    return _Boy;
                }
            }

            public HoroCalc.Rajju Girl
            {
                get
                {
                    return _Girl;
                }

            }
            public MarriageKutas Type
            {
                get
                {
                    return _Type;
                }
            }

            public double Score
            {
                get
                {
                    return _Score;
                }
            }

             public double MaxScore
            {
                get
                {
                    return _MAXSCORE;
                }
            }
        }

        /// <summary>
        /// Counts inclusively from the boy's nakshatra to the girl's around a ring of 27 stars. It
        /// scores 1 when the count is 4, 7, 10, 13, 16, 19, 22 or 25, that is, every third count
        /// from 4 upward.
        /// </summary>
        public class Mahen : IGuna
        {
            private MarriageKutas _Type;
            private double _Score;
            private const double _MAXSCORE = 1;
            private Nakshatras _Boy;
            private Nakshatras _Girl;
            
            public BasicAstroFactors BasicBoy { get; set; }
            public BasicAstroFactors BasicGirl { get; set; }

            public Mahen(BasicAstroFactors boyPl, BasicAstroFactors girlPl)
            {
                BasicBoy = boyPl;
                BasicGirl = girlPl;
                Compute();
            }

            private void Compute()
            {
                _Boy = BasicBoy.Nakshatra;
                _Girl = BasicGirl.Nakshatra;
                _Type = MarriageKutas.Mahendra;

                int starCount = 0;

                // The wrap branch handles both a lower girl number and equal stars. Equal stars
                // give 27 + 1 = 28, which falls to the default case and scores 0. Example: boy 20,
                // girl 5 gives 5 + 27 - 20 + 1 = 13, which scores 1.
                if (Girl > Boy) { starCount = (int)Girl - (int)Boy + 1; }
                else { starCount = (int)Girl + 27 - (int)Boy + 1; }

                switch (starCount)
                {
                    case 4: case 7: case 10: case 13: case 16: case 19: case 22: case 25:
                        {
                            _Score = _MAXSCORE; 
                            break;
                        }
                        default :
                        {
                            _Score = 0; 
                            break; 
                        }
                }
             }

            public Nakshatras Boy
            {
                get
                {
                    return _Boy;
                }
            }

            public Nakshatras Girl
            {
                get
                {
                    return _Girl;
                }

            }
            public MarriageKutas Type
            {
                get
                {
                    return _Type;
                }
            }

            public double Score
            {
                get
                {
                    return _Score;
                }
            }

             public double MaxScore
            {
                get
                {
                    return _MAXSCORE;
                }
            }
        }

        /// <summary>
        /// Uses the same inclusive boy-to-girl star count as Mahen but only requires the count to
        /// exceed 7.
        /// </summary>
        public class StreeDeergha : IGuna
        {
            private MarriageKutas _Type;
            private double _Score;
            private const double _MAXSCORE = 1;
            private Nakshatras _Boy;
            private Nakshatras _Girl;

            public BasicAstroFactors BasicBoy { get; set; }
            public BasicAstroFactors BasicGirl { get; set; }

            public StreeDeergha(BasicAstroFactors boyPl, BasicAstroFactors girlPl)
            {
                BasicBoy = boyPl;
                BasicGirl = girlPl;
                Compute();
            }

            private void Compute()
            {
                _Boy = BasicBoy.Nakshatra;
                _Girl = BasicGirl.Nakshatra;
                _Type = MarriageKutas.StreeDeergh;

                int starCount = 0;

                // As in Mahen, equal stars take the wrap branch and count 28.
                if (Girl > Boy) { starCount = (int)Girl - (int)Boy + 1; }
                    else { starCount = (int)Girl + 27 - (int)Boy + 1; }

                // Example: boy 3, girl 9 counts 7 and scores 0, while boy 10, girl 3 counts 3 + 27
                // - 10 + 1 = 21 and scores 1. Equal stars count 28 and so score 1.
                if (starCount > 7) { _Score = _MAXSCORE; }
                else { _Score = 0; }
            }

            public Nakshatras Boy
            {
                get
                {
                    return _Boy;
                }
            }

            public Nakshatras Girl
            {
                get
                {
                    return _Girl;
                }

            }
            public MarriageKutas Type
            {
                get
                {
                    return _Type;
                }
            }

            public double Score
            {
                get
                {
                    return _Score;
                }
            }

            public double MaxScore
            {
                get
                {
                    return _MAXSCORE;
                }
            }
        }

        /// <summary>
        /// Scores 1 unless the two nakshatra numbers form one of the listed pairs, in which case it
        /// scores 0.
        /// </summary>
        public class Vedha : IGuna
        {
            private MarriageKutas _Type;
            private double _Score;
            private const double _MAXSCORE = 1;
            private Nakshatras _Boy;
            private Nakshatras _Girl;

            public BasicAstroFactors BasicBoy { get; set; }
            public BasicAstroFactors BasicGirl { get; set; }

            public Vedha(BasicAstroFactors boyPl, BasicAstroFactors girlPl)
            {
                BasicBoy = boyPl;
                BasicGirl = girlPl;
                Compute();
            }


            private void Compute()
            {
                _Boy = BasicBoy.Nakshatra;
                _Girl = BasicGirl.Nakshatra;
                _Type = MarriageKutas.Vedha;

                // Each entry is a pair of star numbers. Vedha afflicts both ways, so the pair is
                // tested in both orders: "18-1" matches the entry "1-18" too.
                string swarg = "1-18|2-17|3-16|4-15|6-22|7-21|8-20|9-19|10-27|11-26|12-25|13-24|5-23";

                // Pairs are compared as text built from the enum's integer values, so the list
                // must use the same numbering as Nakshatras.
                string test = ((int)Boy).ToString() + "-" + ((int)Girl).ToString();
                string reversed = ((int)Girl).ToString() + "-" + ((int)Boy).ToString();

                // Wrapping both the list and the probe in bars forces whole-entry matches. Without
                // them, boy 1 and girl 2 would build "1-2", which appears inside "11-26" and would
                // score 0.
                if (!("|" + swarg + "|").Contains("|" + test + "|") && !("|" + swarg + "|").Contains("|" + reversed + "|"))
                { _Score = 1; }
                else { _Score = 0; }
            }

            public Nakshatras Boy
            {
                get
                {
                    return _Boy;
                }
            }

            public Nakshatras Girl
            {
                get
                {
                    return _Girl;
                }

            }
            public MarriageKutas Type
            {
                get
                {
                    return _Type;
                }
            }

            public double Score
            {
                get
                {
                    return _Score;
                }
            }

             public double MaxScore
            {
                get
                {
                    return _MAXSCORE;
                }
            }
        }

    }
}
