namespace HoroCalc202x2
{
    /// <summary>
    /// Extension forms of the Functions expungers (x.Expunger12() ...); each forwards to Functions.
    /// </summary>
    public static class FunctionsExtensions
    {
        public static double Expunger12<T>(this T arg) { return Functions.Expunger12(arg); }
        public static double Expunger360<T>(this T arg) { return Functions.Expunger360(arg); }
        public static double Expunger<T>(this T arg, double expVal) { return Functions.Expunger(arg, expVal); }
        public static double ExpungeCustom(this double ExpungeFrom, double Expunger) { return Functions.ExpungeCustom(ExpungeFrom, Expunger); }
    }
}
