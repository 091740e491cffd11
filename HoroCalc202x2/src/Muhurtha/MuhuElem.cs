namespace HoroCalc202x2.Muhurtha.Score
{
    /// <summary>
    /// Which muhurtha element an ElementScore is; one member for each element class, None for
    /// an element that sets no type.
    /// </summary>
    public enum MuhuElem
    {
        None = 0,
        Bhadra, BhadraBad, DagdhaTithi, Day, DishaShulaDay, EarthSleeping, EkargalDosha, HariShayan,
        JamitraDosha, JupVenCombus, JupiterInCapricorn, JupiterTransit, KetuTransit, KharMaas,
        KrantiSamyam, Lagna, LagnaShuddhi, LattaDosh, MarsTransit, MarsTransitGirl, MercuryTransit,
        MonthSolar, MoonGoodForJourney, MoonStrength, MoonTransit, MrityuPanchakDosha, Nakshatra,
        NakshatraShula, PattaDosh, RahuMukh, RahuTransit, SaturnTransit, SunTransit, TaraStrength,
        Tithi, TriBalaShuddhiBoy, TriBalaShuddhiGirl, UpagrahaDosha, Uttarayan, VedhaDosha,
        VenusTransit, VenusTransitBoy, VishGhatiDay, VishGhatiTithi, VishwaBala, YoginiNivas, YutiDosha
    }
}
