/*
 * Holds the inputs and result of one muhurtha evaluation: a shared BasicAstroFactors, a list of
 * element scores, a MuhurthaYogas set and a maximum score. Score is recomputed on every read. It
 * adds up the element scores, then adds 10 for each of seven yoga checks that hold and subtracts 7
 * for each of the other twenty, where any Baana kind counts as one. The constructor fills only
 * Basics, Elements and MaxScore, so callers must assign Yogas before reading Score.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using static HoroCalc202x2.HoroCalc;

namespace HoroCalc202x2.Muhurtha
{
    public class Muhurtha
    {
        /// <summary>
        /// All basic factors, held in a BasicAstroFactors object. Can be passed in another calculations.
        /// </summary>
        public BasicAstroFactors Basics;

        /// <summary>
        /// All the muhurtha yogas checked.
        /// </summary>
        public MuhurthaYogas Yogas { get; set; }

        /// <summary>
        /// List of all the element scores present. 
        /// </summary>
        public List<ElementScore> Elements { get; set; }

        /// <summary>
        /// Total maximum score for the muhurth calculation.
        /// </summary>
        public int MaxScore { get; set; }

        /// <summary>
        /// Good or Bad.
        /// </summary>
        public Type Type { get; set; }

        /// <summary>
        /// List of all the element score summed up and certain factors either added or subtracted depending on the yogas.
        /// </summary>
        public int Score
        {
            // Nothing is cached here. Each read re-sums Elements and re-evaluates every yoga
            // property, and several of those recompute from Basics (Rahukala builds a new Daily),
            // so keep the value when it is needed more than once.
            get
            {
                int totalScore = 0;

                // An empty Elements list leaves the base at 0, so the result is then just the sum
                // of the yoga adjustments.
                foreach (var element in Elements)
                {
                    totalScore += element.Score;
                }

                // Each check below is independent and additive, so their order does not change the
                // result. Yogas must be non-null here, or this first access throws a
                // NullReferenceException.
                if (Yogas.AadalYoga)
                {
                    totalScore += -7;
                }

                if (Yogas.Adham)
                {
                    totalScore += -7;
                }

                if (Yogas.AmritSiddhi)
                {
                    totalScore += 10;
                }

                // Any of the five Baana kinds costs the same 7 points; only Baana.None adds
                // nothing.
                if (Yogas.Baana != Baana.None)
                {
                    totalScore += -7;
                }

                if (Yogas.DagdhaNakshatra)
                {
                    totalScore += -7;
                }

                if (Yogas.DagdhaTithi)
                {
                    totalScore += -7;
                }

                if (Yogas.DwiPushkar)
                {
                    totalScore += 10;
                }

                if (Yogas.Hutashan)
                {
                    totalScore += -7;
                }

                if (Yogas.Kakracha)
                {
                    totalScore += -7;
                }

                if (Yogas.Mrityu)
                {
                    totalScore += -7;
                }

                if (Yogas.Panchaka)
                {
                    totalScore += -7;
                }

                if (Yogas.Ravi)
                {
                    totalScore += 10;
                }
                
                if(Yogas.Samvartak)
                {

                    totalScore += -7;
                }

                if (Yogas.SarvarthSiddhi)
                {
                    totalScore += 10;
                }

                if (Yogas.Siddhi)
                {
                    totalScore += 10;
                }

                if (Yogas.TithiShunyaLagnas)
                {
                    totalScore += -7;
                }

                if (Yogas.TithiShunyaNakshatra)
                {
                    totalScore += -7;
                }

                if (Yogas.TriPushkar)
                {
                    totalScore += 10;
                }

                if (Yogas.Vajra)
                {
                    totalScore += -7;
                }

                if (Yogas.VidalYoga)
                {
                    totalScore += -7;
                }

                if (Yogas.Vishakhya)
                {
                    totalScore += -7;
                }

                if (Yogas.VishaTithi)
                {
                    totalScore += -7;
                }

                if (Yogas.Yamghant)
                {
                    totalScore += -7;
                }

                if (Yogas.Rahukala)
                {
                    totalScore += -7;
                }

                if (Yogas.Punyakala)
                {
                    totalScore += 10;
                }

                if (Yogas.NakshatraGandanta)
                {
                    totalScore += -7;
                }

                if (Yogas.Riktabad)
                {
                    totalScore += -7;
                }

                // Example: element scores 4 and 6, with Siddhi and Rahukala both true, give 10 +
                // 10 − 7 = 13. The total can go below zero and is never clamped to MaxScore.
                return totalScore;
            }
        }

        /// <summary>
        /// Constructor with the basic factors.
        /// </summary>
        public Muhurtha(BasicAstroFactors basics)
        {
            // Starts empty rather than null, so Score can iterate it before any element is added.
            Elements = new List<ElementScore>();
            // MaxScore stays 0 until a caller sets it; Score neither reads nor updates it.
            MaxScore = 0;
            Basics = basics;
        }
    }
}
