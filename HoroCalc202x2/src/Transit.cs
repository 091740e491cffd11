/*
 * Finds the time at which a planet or point reaches a wanted longitude. It starts from a base
 * chart's moment and moves a working chart's birth date by successive guesses. GetResult drives
 * ProcessNow, which repeatedly calls SetFactor to turn the remaining arc into a step in minutes,
 * SetTime to apply it, and a recalculation, until the position is within the accuracy or the step
 * limit is hit. Fields carry state from step to step: the last degree, date and step feed the
 * observed speed, the halving after an overshoot and the detection of a wrap through 0/360.
 */
using static HoroCalc202x2.HoroCalc;
using System;

namespace HoroCalc202x2
{
    /// <summary>
    /// One instance serves one search; GetResult resets only the step counter, so other step state
    /// carries over if it is called again.
    /// </summary>
    public class Transit
    {
        /// <summary>
        /// Working chart whose birth date is moved during the search; after GetResult it holds the
        /// final moment and its positions.
        /// </summary>
        public BasicAstroFactors GoPlanets;

        /// <summary>
        /// Signed remaining distance in arc minutes; positive means the target lies above the
        /// current, possibly unwrapped, degree.
        /// </summary>
        private double Difference;
        /// <summary>
        /// Step in minutes of time that SetTime adds to the working date; 0 means no step has been
        /// planned yet.
        /// </summary>
        private double Factor;
        private readonly PlanetEnu planet;
        private double SoughtDeg;
        /// <summary>
        /// Tolerance in arc minutes, compared in ProcessNow against the position multiplied by 60.
        /// </summary>
        private double AccuNeeded;
        /// <summary>
        /// Position at the previous step, used for the observed speed and for spotting a jump
        /// across 0/360.
        /// </summary>
        private double LastDegree;
        private readonly BasicAstroFactors BaseChart;
        private int RecursionCounter;
        /// <summary>
        /// Working date taken before SetTime moves it, so on the next step CrossOverFactor measures
        /// roughly the size of the last step.
        /// </summary>
        private DateTime LastDate;
        /// <summary>
        /// Previous calibrated step; a sign change against it means the target was overshot.
        /// </summary>
        private double LastFactor;
        /// <summary>
        /// Set while the planet has wrapped past 0/360 relative to the base chart, so positions are
        /// shifted by 360 before being compared with the target.
        /// </summary>
        private bool NotinZone;
        /// <summary>
        /// Minutes of time per degree of motion, since Factor is degrees times PlSpeed and is added
        /// as minutes.
        /// </summary>
        private double PlSpeed;
        /// <summary>
        /// Current position, which may be unwrapped below 0 or above 360.
        /// </summary>
        private double DegVal;

        private struct PlanetSpeedType
        {
            /// <summary>
            /// AverageSpeed and MaxSpeed are on PlSpeed's minutes-per-degree scale;
            /// ActuaSpeedDistance is the distance in degrees inside which the chart's current speed
            /// replaces the average.
            /// </summary>
            public double AverageSpeed, MaxSpeed, ActuaSpeedDistance;
        }

        public Transit(PlanetEnu PlanetName, double WantedDeg, double AccuToMinute, BasicAstroFactors BasePlanets)
        {
            // Must run before the assignments below, because it zeroes SoughtDeg and AccuNeeded.
            ClearEverything();
            // A new Calculation is built from the base chart's settings so that moving the search
            // time leaves BasePlanets where it was. It is still kept in BaseChart as the
            // reference for position and date.
            Calculator.Calculation NewCalc = new(BasePlanets.CalcBase.BirthDetails, BasePlanets.CalcBase.RahuKetuMode, BasePlanets.CalcBase.AyanType);
            // The custom ayanamsha value is copied separately, because the constructor takes only
            // the type.
            if (NewCalc.AyanType == AyanamshName.Custom) { NewCalc.CustomAyanamshVal = BasePlanets.CalcBase.CustomAyanamshVal; };

            GoPlanets = new(NewCalc);

            BaseChart = BasePlanets;
            planet = PlanetName;
            SoughtDeg = WantedDeg;
            AccuNeeded = AccuToMinute;
            NotinZone = false;
        }

        public BasicAstroFactors GetResult()
        {
            // Positions must exist at the start time before the first SetFactor reads them.
            GoPlanets.CalcBase.Calculate();
            RecursionCounter = 0;
            ProcessNow();
            return GoPlanets;
        }

        private void ClearEverything()
        {
            LastDegree = 0;
            Difference = 0;
            Factor = 0;
            SoughtDeg = 0;
            AccuNeeded = 0;
            NotinZone = false;
            PlSpeed = 0;
            DegVal = 0;
        }

        private void ProcessNow()
        {
            RecursionCounter++;
            SetFactor();
            SetTime();

            GoPlanets.CalcBase.Calculate();

            // GetResult sets the counter to 0, so calls 1 to 25 check and may recurse. The 26th
            // call still shifts the time but returns unchecked, which caps the search at 26 steps.
            if (RecursionCounter <= 25) // prevent infinite loop
            {
                double NewDeg = GoPlanets.GetPlanetPos(planet);
                NewDeg *= 60;

                // A target of 0 is met near either end of the circle. With AccuNeeded 1, both
                // 21599.4′ (359.99°) and 0.6′ (0.01°) stop the search.
                if (SoughtDeg == 0.0)
                {
                    if (Math.Abs(NewDeg - (360.0 * 60)) > AccuNeeded && NewDeg > AccuNeeded)
                    {
                        ProcessNow();
                        return;
                    }
                }
                else if (SoughtDeg == 360.0)
                {
                    // This uses the same acceptance as a target of 0: stop when the position is
                    // within AccuNeeded of 360 or of 0.
                    if (NewDeg < ((360.0 * 60) - AccuNeeded) && NewDeg > AccuNeeded)
                    {
                        ProcessNow();
                        return;
                    }
                }
                else
                {
                    // Other targets need the position within AccuNeeded arc minutes of SoughtDeg ×
                    // 60.
                    if (Math.Abs(NewDeg - (SoughtDeg * 60)) > AccuNeeded) ProcessNow();
                }
            }
        }

        private void SetFactor()
        {
            DegVal = GoPlanets.GetPlanetPos(planet);

            // Unwrapping example: base at 10, target 350. After the planet passes 360 and reads 2,
            // DegVal becomes 362, so the target is approached from above instead of appearing 348°
            // ahead.
            if (DetectCrossOver() || NotinZone)
            {
                if (NegativeEffect)
                {
                    DegVal = -(360 - GoPlanets.GetPlanetPos(planet));
                }
                else
                {
                    DegVal = 360 + GoPlanets.GetPlanetPos(planet);
                }

                // A fresh crossing toggles NotinZone so that later steps keep unwrapping. When
                // NotinZone is already set, DetectCrossOver can clear it itself and return false.
                if (DetectCrossOver()) NotinZone = !NotinZone;
            }

            // Example: target 350 and DegVal 362 give (350 − 362) × 60 = −720′, a step backwards.
            Difference = (SoughtDeg - DegVal) * 60;

            // The first step, or a step that left the degree unchanged, uses the table average.
            // Otherwise the speed comes from the previous step's observed motion.
            if (Factor == 0.0 || DegVal == LastDegree)
            {
                PlSpeed = PlanetSpeed(planet).AverageSpeed;
            }
            else
            {
                PlSpeed = GetFactorSpeed();
            }

            double MaxPlSpeed = PlanetSpeed(planet).MaxSpeed;
            double SpeedRange = PlanetSpeed(planet).ActuaSpeedDistance;
            // The chart's current speed is put on the same per-degree time scale, with the sign
            // dropped.
            double PlSpeedTemp = Math.Abs(60 / GoPlanets.GetPlanetSpeed(planet));

            // Within SpeedRange degrees of the target the current speed is used; for example, the
            // Sun 12° away is inside 30.
            if (Math.Abs(Difference / 60) < SpeedRange)
            {
                PlSpeed = PlSpeedTemp;
                if (GoPlanets.GetPlanetSpeed(planet) < 0) PlSpeed = Math.Abs(PlSpeedTemp);
            }

            // For the listed slow planets a too-large value is averaged with the table average.
            // For the others it drops to the average when near the target, and is averaged with it
            // when far away.
            if (PlSpeed > MaxPlSpeed)
            {
                if (planet != PlanetEnu.Saturn && planet != PlanetEnu.Jupiter && planet != PlanetEnu.Mars)
                {
                    if (Math.Abs(Difference / 60) < SpeedRange)
                    {
                        PlSpeed = PlanetSpeed(planet).AverageSpeed;
                    }
                    else
                    {
                        PlSpeed = (PlSpeedTemp + PlanetSpeed(planet).AverageSpeed) / 2;
                    }
                }
                else
                {
                    PlSpeed = (PlSpeedTemp + PlanetSpeed(planet).AverageSpeed) / 2;
                }
            }

            // A negative chart speed gets the same near/far treatment. For Saturn, Jupiter and
            // Mars near the target the average is added rather than averaged, giving a longer time
            // per degree.
            if (GoPlanets.GetPlanetSpeed(planet) < 0)
            {
                if (planet != PlanetEnu.Saturn && planet != PlanetEnu.Jupiter && planet != PlanetEnu.Mars)
                {
                    if (Math.Abs(Difference / 60) < SpeedRange)
                    {
                        PlSpeed = PlanetSpeed(planet).AverageSpeed;
                    }
                    else
                    {
                        PlSpeed = (PlSpeedTemp + PlanetSpeed(planet).AverageSpeed) / 2;
                    }
                }
                else
                {
                    if (Math.Abs(Difference / 60) < SpeedRange) PlSpeed = PlSpeedTemp + PlanetSpeed(planet).AverageSpeed;
                }
            }

            // Every planet except Mars is capped at its table maximum.
            if (planet != PlanetEnu.Mars && PlSpeed > MaxPlSpeed) PlSpeed = MaxPlSpeed;

            // While retrograde and within 120′ (2°) of the target, the time per degree doubles for
            // all but the nodes.
            if (planet != PlanetEnu.Rahu && planet != PlanetEnu.Ketu && GoPlanets.GetPlanetDirection(planet) == DirRetro.Retrograde && Math.Abs(Difference) <= 120.0)
            {
                PlSpeed *= 2;
            }

            // Values below 1 minute per degree fall back to the observed speed. If that is 0
            // (LastDegree still 0), the table average is used instead.
            if (PlSpeed < 1) PlSpeed = GetFactorSpeed();
            if (PlSpeed == 0) PlSpeed = PlanetSpeed(planet).AverageSpeed;
            if (PlSpeed < 1 && planet == PlanetEnu.Mercury) PlSpeed = PlanetSpeed(planet).AverageSpeed;
            // DegVal returns to the raw position only after Difference is fixed, so LastDegree
            // stores the raw position, not the unwrapped one.
            if (DegVal < 0 || DegVal > 360) DegVal = GoPlanets.GetPlanetPos(planet);

            // Example: Sun, Difference 120′ (2°), PlSpeed 1450 gives a Factor of 2900 minutes
            // later.
            Factor = (Difference / 60) * PlSpeed;
            CaliberateFactor();

            // For Rahu and Ketu the step direction is reversed, so a positive Difference moves the
            // time back.
            if (planet == PlanetEnu.Ketu || planet == PlanetEnu.Rahu) Factor = -Factor;
            LastDegree = DegVal;
            LastDate = GoPlanets.CalcBase.BirthDetails.GetBirthDate();
        }

        /// <summary>
        /// The Ascendant uses fixed step bands. Other planets halve the step when its sign flips
        /// against the last step, so +200 followed by −80 becomes −40, and steps are kept at least
        /// one minute in size.
        /// </summary>
        public void CaliberateFactor()
        {
            if (planet == PlanetEnu.Ascendant)
            {
                CaliberateAscFactor();
                return;
            }

            if (LastFactor != 0.0)
            {
                if (Factor > 0.0 && LastFactor <= 0.0)
                {
                    Factor /= 2;
                }
                else if (Factor <= 0.0 && LastFactor > 0.0)
                {
                    Factor /= 2;
                }
                else if (Factor < 0.0 && Factor > -1)
                {
                    // Small backward steps of the same sign are widened to a whole minute; small
                    // forward steps are left as they are in this branch.
                    Factor = -1;
                }
            }
            else
            {
                // On the first step (LastFactor 0), any step smaller than one minute is widened to
                // ±1.
                if (Factor < 0.0 && Factor > -1)
                {
                    Factor = -1;
                }
                else if (Factor > 0.0 && Factor < 1)
                {
                    Factor = 1;
                }
            }

            LastFactor = Factor;
        }

        /// <summary>
        /// Steps under 3 minutes become fixed smaller steps by band, keeping their sign, so 0.3
        /// gives 0.007 and −1.5 gives −0.06; steps of 3 or more are unchanged. A Factor of exactly
        /// 0 falls in the first band and becomes −0.0005.
        /// </summary>
        private void CaliberateAscFactor()
        {
            if (Math.Abs(Factor) < 0.1)
            {
                if (Factor > 0.0)
                {
                    Factor = 0.0005;
                }
                else
                {
                    Factor = -0.0005;
                }
            }
            else if (Math.Abs(Factor) < 0.5)
            {
                if (Factor > 0.0)
                {
                    Factor = 0.007;
                }
                else
                {
                    Factor = -0.007;
                }
            }
            else if (Math.Abs(Factor) < 1)
            {
                if (Factor > 0.0)
                {
                    Factor = 0.03;
                }
                else
                {
                    Factor = -0.03;
                }
            }
            else if (Math.Abs(Factor) < 2)
            {
                if (Factor > 0.0)
                {
                    Factor = 0.06;
                }
                else
                {
                    Factor = -0.06;
                }
            }
            else if (Math.Abs(Factor) < 3)
            {
                if (Factor > 0.0)
                {
                    Factor = 0.08;
                }
                else
                {
                    Factor = -0.08;
                }
            }
        }

        /// <summary>
        /// Example: a 120-minute step that moved the degree from 10.0 to 10.0833 (5′) gives −5/120
        /// = −0.0417′ per minute, and |60 / −0.0417| = 1440 minutes per degree. The method returns
        /// 0 while LastDegree is 0.
        /// </summary>
        private double GetFactorSpeed()
        {
            double observedSpeed = 0;

            if (LastDegree != 0.0)
            {
                observedSpeed = ((LastDegree - DegVal) * 60) / Factor;
                observedSpeed = Math.Abs(60 / observedSpeed);
            }

            return observedSpeed;
        }

        /// <summary>
        /// Minutes since the last step divided by the truncated average gives a rough count of
        /// degrees travelled; a jump larger than this counts as a wrap. After a 2900-minute Sun
        /// step, 2900 / 1450 = 2, which is raised to 90. For non-Mercury planets, values from 60 to
        /// 89 pass unchanged.
        /// </summary>
        private int CrossOverFactor
        {
            get
            {
                int diff = (int)Math.Abs(GoPlanets.CalcBase.BirthDetails.GetBirthDate().Subtract(LastDate).TotalMinutes);
                int avspeed = (int)PlanetSpeed(planet).AverageSpeed;
                int jumpThreshold = diff / avspeed;

                if (planet == PlanetEnu.Mercury)
                {
                    if (jumpThreshold < 90) jumpThreshold = 90;
                    if (jumpThreshold > 150) jumpThreshold = 150;
                }
                else
                {
                    if (jumpThreshold < 60) jumpThreshold = 90;
                    if (jumpThreshold > 150) jumpThreshold = 150;
                }

                return jumpThreshold;
            }
        }

        /// <summary>
        /// Decides which way positions are unwrapped: a base position above the target means 360 is
        /// subtracted, otherwise it is added.
        /// </summary>
        private bool NegativeEffect
        {
            get
            {
                if (BaseChart.GetPlanetPos(planet) > SoughtDeg)
                {
                    return true;
                }
                else return false;
            }
        }

        /// <summary>
        /// Outside the zone it reports a drop larger than the threshold after the base date, or a
        /// rise larger than the threshold before it. Inside the zone both branches test the same
        /// rise after the base date to clear NotinZone, and the method returns false.
        /// </summary>
        private bool DetectCrossOver()
        {
            if (NotinZone)
            {
                if (!NegativeEffect)
                {
                    if (GoPlanets.GetPlanetPos(planet) > LastDegree + CrossOverFactor)
                    {
                        if (GoPlanets.CalcBase.BirthDetails.GetBirthDate() > BaseChart.CalcBase.BirthDetails.GetBirthDate()) NotinZone = false;
                    }
                }
                else
                {
                    if (GoPlanets.GetPlanetPos(planet) > LastDegree + CrossOverFactor)
                    {
                        if (GoPlanets.CalcBase.BirthDetails.GetBirthDate() > BaseChart.CalcBase.BirthDetails.GetBirthDate()) NotinZone = false;
                    }
                }
            }
            else
            {
                if (!NegativeEffect)
                {
                    if (GoPlanets.GetPlanetPos(planet) < LastDegree - CrossOverFactor && GoPlanets.CalcBase.BirthDetails.GetBirthDate() > BaseChart.CalcBase.BirthDetails.GetBirthDate()) return true;
                }
                else
                {
                    if (GoPlanets.GetPlanetPos(planet) > LastDegree + CrossOverFactor && GoPlanets.CalcBase.BirthDetails.GetBirthDate() < BaseChart.CalcBase.BirthDetails.GetBirthDate()) return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A positive Factor moves the working chart later in time; a negative one moves it
        /// earlier.
        /// </summary>
        private void SetTime()
        {
            DateTime OrigTime = GoPlanets.CalcBase.BirthDetails.GetBirthDate();
            OrigTime = OrigTime.AddMinutes(Factor);
            GoPlanets.CalcBase.BirthDetails.SetBirthDate(OrigTime);
        }

        /// <summary>
        /// Planets not listed keep zeros for all three values.
        /// </summary>
        private static PlanetSpeedType PlanetSpeed(PlanetEnu PlanetName)
        {
            PlanetSpeedType plspeed = new()
            {
                ActuaSpeedDistance = 0.0,
                AverageSpeed = 0.0,
                MaxSpeed = 0.0
            };
            switch (PlanetName)
            {
                // The Ascendant's small values give small steps, and CrossOverFactor truncates its
                // 3.5 average to 3.
                case PlanetEnu.Ascendant: // average
                    plspeed.AverageSpeed = 3.5;
                    plspeed.MaxSpeed = 5;
                    plspeed.ActuaSpeedDistance = 5;
                    break;

                case PlanetEnu.Sun: // average
                    plspeed.AverageSpeed = 1450;
                    plspeed.MaxSpeed = 5000;
                    plspeed.ActuaSpeedDistance = 30;
                    break;

                case PlanetEnu.Mercury: // average
                    plspeed.AverageSpeed = 1200;
                    plspeed.MaxSpeed = 5000;
                    plspeed.ActuaSpeedDistance = 30;
                    break;

                case PlanetEnu.Venus: // average
                    plspeed.AverageSpeed = 1300;
                    plspeed.MaxSpeed = 5000;
                    plspeed.ActuaSpeedDistance = 30;
                    break;

                case PlanetEnu.Mars:
                    plspeed.AverageSpeed = 1800;
                    plspeed.MaxSpeed = 8000;
                    plspeed.ActuaSpeedDistance = 30;
                    break;

                case PlanetEnu.Jupiter:
                    plspeed.AverageSpeed = 9500;
                    plspeed.MaxSpeed = 50000;
                    plspeed.ActuaSpeedDistance = 30;
                    break;

                case PlanetEnu.Saturn:
                    plspeed.AverageSpeed = 10000;
                    plspeed.MaxSpeed = 40000;
                    plspeed.ActuaSpeedDistance = 30;
                    break;

                case PlanetEnu.Moon:
                    plspeed.AverageSpeed = 105;
                    plspeed.MaxSpeed = 300;
                    plspeed.ActuaSpeedDistance = 30;
                    break;

                case PlanetEnu.Rahu:
                    plspeed.AverageSpeed = 23000;
                    plspeed.MaxSpeed = 60000;
                    plspeed.ActuaSpeedDistance = 30;
                    break;

                case PlanetEnu.Ketu:
                    plspeed.AverageSpeed = 23000;
                    plspeed.MaxSpeed = 60000;
                    plspeed.ActuaSpeedDistance = 30;
                    break;

                case PlanetEnu.Uranus:
                    plspeed.AverageSpeed = 28000;
                    plspeed.MaxSpeed = 60000;
                    plspeed.ActuaSpeedDistance = 30;
                    break;

                case PlanetEnu.Neptune:
                    plspeed.AverageSpeed = 50000;
                    plspeed.MaxSpeed = 120000;
                    plspeed.ActuaSpeedDistance = 30;
                    break;

                case PlanetEnu.Pluto:
                    plspeed.AverageSpeed = 50000;
                    plspeed.MaxSpeed = 120000;
                    plspeed.ActuaSpeedDistance = 30;
                    break;
            }

            return plspeed;
        }

    }
}
