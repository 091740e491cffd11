/*
 * Maps a House value to a KalsarpaTypes member through one switch; the class keeps no fields, so
 * each result depends only on the argument.
 */
using static HoroCalc202x2.HoroCalc;


namespace HoroCalc202x2.Dashas {
    /// <summary>
    /// Classifies the serpent yoga by the house Rahu occupies.
    /// </summary>
    public class Kalsarpa {

        /// <summary>
        /// Values are explicit and run 1 to 12 in house order, so a type's number equals the count
        /// of its house; for example, the seventh house gives Takshak, 7.
        /// </summary>
        public enum KalsarpaTypes
        {
            /// <summary>
            /// Anant is also the default result, so the return value alone cannot show whether Rahu
            /// was in the first house or the input matched no case.
            /// </summary>
            Anant = 1,
            Kulika = 2,
            Vasuki = 3,
            Shankpal = 4,
            Padma = 5,
            Mahapadma = 6,
            Takshak = 7,
            Karkotik = 8,
            Shanknaad = 9,
            Paatak = 10,
            Vishakt = 11,
            Sheshnag = 12
        }

        /// <summary>
        /// Houses one to twelve map in order to types 1 to 12. Any value outside them is reported
        /// as Anant.
        /// </summary>
        public KalsarpaTypes GetKalsarpaType(House rahuPos) {

            // Matching is by exact enum value, so a House cast from an integer outside the named
            // members reaches the default branch.
            switch (rahuPos) {
                case House.First:
                    return KalsarpaTypes.Anant;
                case House.Second:
                    return KalsarpaTypes.Kulika;
                case House.Third:
                    return KalsarpaTypes.Vasuki;
                case House.Fourth:
                    return KalsarpaTypes.Shankpal;
                case House.Fifth:
                    return KalsarpaTypes.Padma;
                case House.Sixth:
                    return KalsarpaTypes.Mahapadma;
                case House.Seventh:
                    return KalsarpaTypes.Takshak;
                case House.Eighth:
                    return KalsarpaTypes.Karkotik;
                case House.Ninth:
                    return KalsarpaTypes.Shanknaad;
                case House.Tenth:
                    return KalsarpaTypes.Paatak;
                case House.Eleventh:
                    return KalsarpaTypes.Vishakt;
                case House.Twelfth:
                    return KalsarpaTypes.Sheshnag;
                default:
                    return KalsarpaTypes.Anant;

            }
        }
    }
}
