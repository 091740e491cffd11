/*
 * Derives upagraha longitudes for the chart held by a BasicAstroFactors. The independent points
 * are fixed offsets and reflections chained from the Sun's longitude, and each read recomputes its
 * whole chain through Expunger360. The dependent points pass a pair of numbers to UpaCalcu, chosen
 * by the Mode given at construction. Mandi finds a moment after sunrise or sunset set by the
 * weekday, then builds and runs a separate Calculation for that moment to read its Ascendant.
 */
using System;
using HoroCalc202x2.Calculator;

namespace HoroCalc202x2;

public partial class HoroCalc
{
    public partial class Upagraha
    {
        /// <summary>
        /// _calc is taken from basi.CalcBase rather than passed in separately, so both handles come
        /// from the same basi. The mode only selects the UpaCalcu arguments used by the dependent
        /// properties.
        /// </summary>
        public Upagraha(BasicAstroFactors basi, Mode mode)
        {
            _basics = basi;
            _calc = basi.CalcBase;
            _mode = mode;
        }

        private Calculation _calc { get; set; }
        private BasicAstroFactors _basics { get; set; }
        private Mode _mode { get; set; }

        #region Independent_Upagrahas 

        /// <summary>
        /// The Sun plus 133.33°, which is 4/3 of 100: with the Sun at 100°, Expunger360 receives
        /// 233.33.
        /// </summary>
        public double Dhuma
        {
            get { return Functions.Expunger360(_basics.GetPlanetPos(PlanetEnu.Sun) + (4.0 / 3.0) * 100); }
        }

        /// <summary>
        /// Vyatipata, Parivesha, Indrachapa and Upaketu each read the property before them. A read
        /// of Upaketu therefore recomputes Dhuma and all the steps after it.
        /// </summary>
        public double Vyatipata
        {
            get { return Functions.Expunger360(360 - Dhuma); }
        }

        public double Parivesha
        {
            get { return Functions.Expunger360(Vyatipata + 180); }
        }

        public double Indrachapa
        {
            get { return Functions.Expunger360(360 - Parivesha); }
        }

        public double Upaketu
        {
            // 50/3 is 16.67°.
            get { return Functions.Expunger360(Indrachapa + (50.0 / 3.0)); }
        }

        public double Bhukampa
        {
            // Starts a second chain from the Sun plus 80°; Ulka, BrahmaDanda and Dhwaja each add
            // to the value before them.
            get { return Functions.Expunger360(_basics.GetPlanetPos(PlanetEnu.Sun) + 80.0); }
        }

        public double Ulka
        {
            get { return Functions.Expunger360(Bhukampa + 40); }
        }

        public double BrahmaDanda
        {
            // (50/3) * 4 is 66.67°.
            get { return Functions.Expunger360(Ulka + (50.0 / 3.0) * 4); }
        }

        public double Dhwaja
        {
            get { return Functions.Expunger360(BrahmaDanda + 80); }
        }

        #endregion

        #region Dependent_Upagrahas

        /// <summary>
        /// Parashara_Anta passes (1, 4), Kalidasa_Arambha passes (0, 3), and any other mode gives
        /// 0. In every pair below, the second argument is the first plus 3, wrapped past 7 so that
        /// 8, 9 and 10 become 1, 2 and 3. Each Kalidasa pair equals the Parashara pair of the
        /// property above it.
        /// </summary>
        public double Kalabela //Kala //Anta or Arambha
        {
            get
            {
                if (_mode == Mode.Parashara_Anta)
                {
                    return UpaCalcu(1, 4);
                }

                if (_mode == Mode.Kalidasa_Arambha)
                {
                    return UpaCalcu(0, 3);
                }

                return 0;
            }
        }

        public double Paridhi //Paridhi //Anta or Arambha
        {
            get
            {
                if (_mode == Mode.Parashara_Anta)
                {
                    return UpaCalcu(2, 5);
                }

                if (_mode == Mode.Kalidasa_Arambha)
                {
                    return UpaCalcu(1, 4);
                }

                return 0;
            }
        }

        public double Mrityu //Mrityu //Anta or Arambh
        {
            get
            {
                if (_mode == Mode.Parashara_Anta)
                {
                    return UpaCalcu(3, 6);
                }

                if (_mode == Mode.Kalidasa_Arambha)
                {
                    return UpaCalcu(2, 5);
                }

                return 0;
            }
        }

        public double ArdhaPrahara //Ardha //Anta or Arambh
        {
            get
            {
                if (_mode == Mode.Parashara_Anta)
                {
                    return UpaCalcu(4, 7);
                }

                if (_mode == Mode.Kalidasa_Arambha)
                {
                    return UpaCalcu(3, 6);
                }

                return 0;
            }
        }

        public double YamaKantaka //Yama //Anta or Arambh
        {
            get
            {
                if (_mode == Mode.Parashara_Anta)
                {
                    return UpaCalcu(5, 1);
                }

                if (_mode == Mode.Kalidasa_Arambha)
                {
                    return UpaCalcu(4, 7);
                }

                return 0;
            }
        }

        public double Kodanda //Dhanus //Anta or Arambh
        {
            get
            {
                if (_mode == Mode.Parashara_Anta)
                {
                    return UpaCalcu(6, 2);
                }

                if (_mode == Mode.Kalidasa_Arambha)
                {
                    return UpaCalcu(5, 1);
                }

                return 0;
            }
        }

        /// <summary>
        /// Gulika takes the last Parashara pair, (7, 3); its Kalidasa pair (6, 2) matches Kodanda's
        /// Parashara pair.
        /// </summary>
        public double Gulika //Gulik //Anta or Arambh
        {
            get
            {
                if (_mode == Mode.Parashara_Anta)
                {
                    return UpaCalcu(7, 3);
                }

                if (_mode == Mode.Kalidasa_Arambha)
                {
                    return UpaCalcu(6, 2);
                }

                return 0;
            }
        }

        /// <summary>
        /// Mandi is the Ascendant at a moment after sunrise (by night, after sunset) set by the weekday:
        /// a fraction k/15 of the duration, with k running 13, 11, 9 and so on down to 1 from Sunday to Saturday.
        /// </summary>
        public double Mandi
        {
            get
            {
                DateTime currentdate = new DateTime();
                // periodStart begins at the sunrise from GetSunriseTime(0) and is moved below for
                // night births. The durations are kept in seconds so the weekday fraction can be
                // added as whole seconds.
                DateTime periodStart = _calc.GetSunriseTime(0);
                double daydur = _calc.DayDuration().TotalSeconds;
                double nightdur = _calc.NightDuration().TotalSeconds;

                DayOfWeek dow = _calc.BirthDetails.GetBirthDate().DayOfWeek;

                // Night births use the night duration with the same weekday fractions, counted from
                // sunset; a birth before sunrise belongs to the night of the previous weekday.
                if (_calc.DayBirth())
                {
                    switch (dow)
                    {
                        case DayOfWeek.Sunday:
                            currentdate = periodStart.Add(new TimeSpan(0, 0, (int)(daydur * (13.0 / 15.0))));
                            break;
                        case DayOfWeek.Monday:
                            // With a 12-hour day of 43,200 s, a Monday birth adds (int)(43,200 *
                            // 11 / 15) = 31,680 s, which is 8 h 48 min after sunrise. The int cast
                            // drops fractions of a second.
                            currentdate = periodStart.Add(new TimeSpan(0, 0, (int)(daydur * (11.0 / 15.0))));
                            break;
                        case DayOfWeek.Tuesday:
                            currentdate = periodStart.Add(new TimeSpan(0, 0, (int)(daydur * (9.0 / 15.0))));
                            break;
                        case DayOfWeek.Wednesday:
                            currentdate = periodStart.Add(new TimeSpan(0, 0, (int)(daydur * (7.0 / 15.0))));
                            break;
                        case DayOfWeek.Thursday:
                            currentdate = periodStart.Add(new TimeSpan(0, 0, (int)(daydur * (5.0 / 15.0))));
                            break;
                        case DayOfWeek.Friday:
                            currentdate = periodStart.Add(new TimeSpan(0, 0, (int)(daydur * (3.0 / 15.0))));
                            break;
                        case DayOfWeek.Saturday:
                            currentdate = periodStart.Add(new TimeSpan(0, 0, (int)(daydur * (1.0 / 15.0))));
                            break;
                    }
                }
                else
                {
                    // (dow + 6) % 7 steps back one weekday, so Sunday's 0 becomes Saturday's 6,
                    // and the start moves to sunrise minus the night duration. A birth after
                    // sunrise instead moves the start forward by the day duration.
                    if (_calc.BirthDetails.GetBirthDate() < periodStart) { dow = (DayOfWeek)(((int)dow + 6) % 7); periodStart = periodStart.AddSeconds(-nightdur); }
                    else periodStart = periodStart.AddSeconds(daydur);
                    switch (dow)
                    {
                        case DayOfWeek.Sunday:
                            currentdate = periodStart.Add(new TimeSpan(0, 0, (int)(nightdur * (13.0 / 15.0))));
                            break;
                        case DayOfWeek.Monday:
                            currentdate = periodStart.Add(new TimeSpan(0, 0, (int)(nightdur * (11.0 / 15.0))));
                            break;
                        case DayOfWeek.Tuesday:
                            currentdate = periodStart.Add(new TimeSpan(0, 0, (int)(nightdur * (9.0 / 15.0))));
                            break;
                        case DayOfWeek.Wednesday:
                            currentdate = periodStart.Add(new TimeSpan(0, 0, (int)(nightdur * (7.0 / 15.0))));
                            break;
                        case DayOfWeek.Thursday:
                            currentdate = periodStart.Add(new TimeSpan(0, 0, (int)(nightdur * (5.0 / 15.0))));
                            break;
                        case DayOfWeek.Friday:
                            currentdate = periodStart.Add(new TimeSpan(0, 0, (int)(nightdur * (3.0 / 15.0))));
                            break;
                        case DayOfWeek.Saturday:
                            currentdate = periodStart.Add(new TimeSpan(0, 0, (int)(nightdur * (1.0 / 15.0))));
                            break;
                    }
                }

                // Only the date, latitude, longitude and GMT difference are copied, and
                // RahuKetuMode and AyanType go to the constructor. mandiCalc thus shares the birth
                // place and settings but uses the Mandi moment, and every read of Mandi builds and
                // runs a full Calculation.
                Calculation.BirthDetailsStru mandiBirth = new Calculation.BirthDetailsStru();
                mandiBirth.SetBirthDate(currentdate);
                mandiBirth.Latitude = _calc.BirthDetails.Latitude;
                mandiBirth.Longitude = _calc.BirthDetails.Longitude;
                mandiBirth.GMTDiff = _calc.BirthDetails.GMTDiff;
                Calculation mandiCalc = new Calculation(mandiBirth, _calc.RahuKetuMode, _calc.AyanType);
                mandiCalc.Calculate();

                // The result is the Ascendant longitude of this second chart, not any position
                // from the birth chart.
                return mandiCalc.GetPlanetPos(PlanetEnu.Ascendant);
            }
        }

        #endregion
    }
}
