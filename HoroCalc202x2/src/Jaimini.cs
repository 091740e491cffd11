/*
 * Holds option enumerations for Jaimini calculations as nested types of a class with no other
 * members, so callers name them as Jaimini.Pada, Jaimini.HoraLagna and so on.
 */
namespace HoroCalc202x2
{
    public class Jaimini
    {
        public Jaimini()
        {
        }
        /// <summary>
        /// Twelve values numbered from 1, with UpaPada last; no member is 0, so default(Pada)
        /// matches none of them.
        /// </summary>
        public enum Pada
        {
            ArudhaPada = 1,
            DhanaPada,
            VikramaPada,
            MatriPada,
            PutraPada,
            AriPada,
            KalatraPada,
            RandhraPada,
            BhagyaPada,
            KarmaPada,
            LabhaPada,
            UpaPada
        }
        public enum PadaCalcOptions
        {
            Popular = 1,
            Conditional
        }
        public enum Sphutas
        {
            Main = 1,
            Auxiliary1,
            Auxiliary2
        }
        public enum HoraLagna
        {
            Traditional = 1,
            Vriddhakarika,
            Savayava
        }
        public enum OptDashaDura
        {
            Easiest = 1,
            Common,
            Complex
        }
    }
}
