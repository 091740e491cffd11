/*
 * Abstract base for a scored element: default and current scores, an element kind, two flags and a
 * result identifier.
 */
using HoroCalc202x2.Muhurtha.Score;

namespace HoroCalc202x2.Muhurtha;

public abstract class ElementScore
{
    /// <summary>
    /// Every member is abstract, so each subclass supplies its own storage.
    /// </summary>
    public abstract int DEFSCORE { get; set; }
    public abstract int Score { get; set; }
    public abstract MuhuElem ElementType { get; set; }
    public abstract bool AffectsMaxScore { get; set; }
    public abstract bool ConditionMet { get; set; }
    public abstract string ResultID { get; set; }
}
