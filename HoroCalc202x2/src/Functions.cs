/*
 * Static helpers for astrological arithmetic: they wrap angles and counts into fixed ranges,
 * convert between decimal and sexagesimal forms (degrees:minutes:seconds, and hours written as
 * hour.minutes), map a longitude to a sign or nakshatra, group tithis and count taras, and add
 * fractional years or days to a DateTime. Fix truncates toward zero, and Fract, the sexagesimal
 * converters and AddDecValToDate all build on it. GetDegreesText and DecToDeg read fractions from
 * the invariant-culture text of a number through STRFract, not by arithmetic. No method keeps
 * state, so they can be called in any order.
 */
using System;
using static HoroCalc202x2.HoroCalc;

namespace HoroCalc202x2
{
    public static class Functions
    {
        /// <summary>
        /// Days per year, for the dashas and when AddDecValToDate spreads the fraction of a year; 0.5
        /// years adds 182 whole days, then the remaining 0.6282 day goes on as hours.
        /// </summary>
        public const double YEARSPAN = 365.2564;
        /// <summary>
        /// Entry points for AddDecValToDate, which steps down from the chosen unit to seconds;
        /// there is no value 2, so no month step exists.
        /// </summary>
        public enum DecDateTypes
        {
            DecDateYear = 1,
            DecDateDay = 3,
            DecDateHour,
            DecDateMinute,
            DecDateSecond
        }
        /// <summary>
        /// Expunger360 puts the angle in (0, 360], and a non-integral quotient is rounded up to
        /// give 1 to 12: 45 gives 1.5 and then 2, while exactly 30 gives 1, and 0 becomes 360 and
        /// so 12.
        /// </summary>
        public static Sign GetDegreeSign(double Degrees)
        {
            Degrees = Expunger360(Degrees);
            var sign = Degrees / 30;
            if ((int) sign != sign)
                sign = (int)sign+1;
            return (Sign)((int)sign);
        }
        /// <summary>
        /// Builds "deg:min:sec"; minutes are truncated but seconds go through Convert.ToInt32,
        /// which rounds. With expungeSign, degrees are reduced into (0, 30], so 45.5 gives
        /// "15:30:0".
        /// </summary>
        public static string GetDegreesText(double degree, bool expungeSign = true)
        {
            // The fraction is read from the number's text, so values that format in exponent form
            // give a fraction of 0.
            var val1 = STRFract(degree.ToString(System.Globalization.CultureInfo.InvariantCulture));
            val1 *= 60;
            var val2 = STRFract(val1.ToString(System.Globalization.CultureInfo.InvariantCulture));
            val2 = Convert.ToInt32(val2 * 60);
            if (expungeSign)
                degree = ExpungeCustom(degree, 30);
            var en1 = (int)degree;
            return en1.ToString() + ":" + ((int)val1).ToString() + ":" + (val2).ToString();
        }
        /// <summary>
        /// Each nakshatra spans 360/27 degrees; 20 degrees gives 1.5, truncated to 1, plus 1 gives
        /// 2. The longitude is not wrapped here.
        /// </summary>
        public static Nakshatras GetNakshatra(double longi)
        {
            return (Nakshatras)((int)(longi / 13.333333333333334) + 1);
        }
        /// <summary>
        /// Tithis are grouped by their number modulo 5, so 17 falls with 2, 7 and 12 under Bhadra;
        /// any number outside 1 to 30 returns 0 cast to TithiType.
        /// </summary>
        public static TithiType GetTithiType(Tithi tithi)
        {
            var t = (int)tithi;
            if (new System.Collections.Generic.List<int>() { 1, 6, 11, 16, 21, 26 }.Contains(t))
                return TithiType.Nanda;
            if (new System.Collections.Generic.List<int>() { 2, 7, 12, 17, 22, 27 }.Contains(t))
                return TithiType.Bhadra;
            if (new System.Collections.Generic.List<int>() { 3, 8, 13, 18, 23, 28 }.Contains(t))
                return TithiType.Jaya;
            if (new System.Collections.Generic.List<int>() { 4, 9, 14, 19, 24, 29 }.Contains(t))
                return TithiType.Rikta;
            if (new System.Collections.Generic.List<int>() { 5, 10, 15, 20, 25, 30 }.Contains(t))
                return TithiType.Purna;
            return 0;
        }
        public static bool IsTaraCompatible(Nakshatras nak1, Nakshatras nak2)
        {
            var tara = (int)nak2 - (int)nak1 + 1;
            // Adding 27 keeps the count positive when nak2 precedes nak1; for 3 and 1 it is 26,
            // which gives 8.
            tara = (tara + 27) % 9;
            // Counts of 9, 18 or 27 leave remainder 0, which stands for the ninth tara, so the
            // result is always 1 to 9.
            if (tara == 0)
                tara = 9;

            var val = (Tara)tara;
            switch (val)
            {
                case Tara.Janma:
                case Tara.Vipat:
                case Tara.Pratyari:
                case Tara.Naidhava:
                    return false;
            }
            return true;
        }

        public static Tara GetTara(Nakshatras nak1, Nakshatras nak2)
        {
            // Same inclusive count as IsTaraCompatible.
            var nak = (int)nak2 - (int)nak1 + 1;
            nak = (nak + 27) % 9;
            if (nak == 0)
                nak = 9;
            return (Tara)nak;
        }
        public static double Expunger360<T>(T arg)
        {
            double a = Convert.ToDouble(arg);
            while (a > 360)
            {
                a -= 360;
            }
            while (a <= 0)
            {
                a += 360;
            }
            return a;
        }
        /// <summary>
        /// Same wrapping into (0, 12]: 0 gives 12 and 13 gives 1.
        /// </summary>
        public static double Expunger12<T>(T arg)
        {
            double a = Convert.ToDouble(arg);
            while (a > 12)
            {
                a -= 12;
            }
            while (a <= 0)
            {
                a += 12;
            }
            return a;
        }
        /// <summary>
        /// Keeps the sign because Fix truncates toward zero: -2.75 gives -0.75.
        /// </summary>
        public static double Fract(double Value)
        {
            double temp1;
            temp1 = Fix(Value);
            return Value - temp1;
        }
        /// <summary>
        /// Expunge the value with value mentioned by expunger
        /// </summary>
        /// <param name="ExpungeFrom"></param>
        /// <param name="Expunger"></param>
        /// <returns></returns>
        public static double ExpungeCustom(double ExpungeFrom, double Expunger)
        {
            // Result lies in (0, Expunger]: 65 with 30 gives 5, and -10 with 30 gives 20.
            while (!(ExpungeFrom <= Expunger))
            {
                ExpungeFrom = ExpungeFrom - Expunger;
            }
            while (!(ExpungeFrom > 0))
            {
                ExpungeFrom = ExpungeFrom + Expunger;
            }
            return ExpungeFrom;
        }
        /// <summary>
        /// Parses from the first "." onward, so "12.25" gives 0.25 and "-3.25" also gives a
        /// positive 0.25; text without a dot gives 0.
        /// </summary>
        public static double STRFract(string Value)
        {
            double DecimalIs = 0;
            if (Value.IndexOf(".") < 0)
            {
                DecimalIs = 0;
                return 0;
            }
            else
            {
                DecimalIs = double.Parse(Value.Substring(Value.IndexOf(".")), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture);
            }

            return DecimalIs;
        }
        public static DateTime AddDecValToDate(DateTime DateToUse, double DecVal, DecDateTypes ValType)
        {
            if (ValType == DecDateTypes.DecDateYear)
            {
                DateToUse = DateToUse.AddYears(Fix(DecVal));
                DecVal = YEARSPAN * (Fract(DecVal));
                ValType = DecDateTypes.DecDateDay;
            }
            if (ValType == DecDateTypes.DecDateDay)
            {
                DateToUse = DateToUse.AddDays((Fix(DecVal)));
                DecVal = 24 * (Fract(DecVal));
                ValType = DecDateTypes.DecDateHour;
            }
            // Continuing the summary's case: 0.6282 day becomes 15.0768 hours, 15 are added,
            // 0.0768 hour becomes 4.608 minutes, 4 are added, and 0.608 minute becomes 36.48
            // seconds.
            if (ValType == DecDateTypes.DecDateHour)
            {
                DateToUse = DateToUse.AddHours((Fix(DecVal)));
                DecVal = (Fract(DecVal) * 60);
                ValType = DecDateTypes.DecDateMinute;
            }
            if (ValType == DecDateTypes.DecDateMinute)
            {
                DateToUse = DateToUse.AddMinutes((Fix(DecVal)));
                DecVal = (Fract(DecVal) * 60);
                ValType = DecDateTypes.DecDateSecond;
            }
            if (ValType == DecDateTypes.DecDateSecond)
            {
                // Only whole seconds are added; any fraction below a second is dropped.
                DateToUse = DateToUse.AddSeconds((Fix(DecVal)));
            }

            return DateToUse;
        }
        /// <summary>
        /// General form of Expunger360 with any span: the result lies in (0, expVal].
        /// </summary>
        public static double Expunger<T>(T arg, double expVal)
        {
            double a = Convert.ToDouble(arg);
            while (a > expVal)
            {
                a -= expVal;
            }
            while (a <= 0)
            {
                a += expVal;
            }
            return a;
        }
        /// <summary>
        /// Unlike GetDegreesText, there is no reduction into a sign, and seconds are truncated:
        /// 12.75 gives "12:45:0".
        /// </summary>
        public static string DecToDeg(double ConvertMe)
        {
            var VAL1 = STRFract(ConvertMe.ToString(System.Globalization.CultureInfo.InvariantCulture));
            VAL1 *= 60;
            double VAL2 = STRFract(VAL1.ToString(System.Globalization.CultureInfo.InvariantCulture));
            VAL2 = (int)(VAL2 * 60);

            string DegSign = ":";

            return Fix(ConvertMe).ToString() + DegSign + Fix(VAL1).ToString() + DegSign + VAL2.ToString();
        }
        /// <summary>
        /// 48.30 (48:30) into 48.50
        /// </summary>
        /// <param name="convertMe"></param>
        /// <returns></returns>
        public static double DegToDec(double convertMe)
        {
            var temp1 = Fract(convertMe);
            // The fraction is read as minutes in hundredths: 48.30 gives 0.30 / 60 * 100 = 0.5.
            temp1 = (temp1 / 60) * 100;
            return (int)convertMe + temp1;
        }
        /// <summary>
        /// 23.67 into 23:40:00
        /// </summary>
        /// <param name="convertMe"></param>
        /// <returns></returns>
        public static DateTime DecToTime(double convertMe)
        {
            convertMe = Math.Abs(convertMe);
            // Negative input is made positive, then whole days are removed: 25.5 gives 1:30:00,
            // and only the time part of the 1900-01-01 result carries meaning.
            while (convertMe >= 24)
            {
                convertMe -= 24;
            }
            var VAL1 = Math.Floor(convertMe);
            var VAL2 = Fract(convertMe);
            VAL2 = VAL2 * 60;
            var VAL3 = Fract(VAL2);
            VAL3 = (int)(VAL3 * 60);
            return new DateTime(1900, 1, 1, (int)VAL1, (int)VAL2, (int)VAL3);
        }
        /// <summary>
        /// Truncation toward zero: 2.7 gives 2 and -2.7 gives -2.
        /// </summary>
        public static int Fix(double num)
        {
            if (num > 0)
                return (int)Math.Floor(num);
            else
                return (int)Math.Ceiling(num);
        }
        /// <summary>
        /// Reads hour.minutes as total minutes: 2.30 gives 120 + 30 = 150.
        /// </summary>
        public static double MinToDec(double num)
        {
            var temp1 = Math.Floor(num);
            temp1 = (temp1 * 60) + ((num - temp1) * 100);

            return temp1;
        }
        /// <summary>
        /// Inverse of MinToDec: 150 gives 2 + 0.5 * 0.6 = 2.3.
        /// </summary>
        public static double DecToMin(double num)
        {
            return ((int)Math.Floor(num / 60)) + (Fract(num / 60) * 0.6);            
        }
        public static string GetTextBetween(string content, string tag)
        {

            // Matching ignores case and uses the first opening and first closing tag found; the
            // closing tag must come after the opening one.
            int index1 = content.IndexOf(tag, 0, StringComparison.OrdinalIgnoreCase);
            if (index1 == -1) return "";
            // The closing tag puts "/" after the first character of the tag, so "<b>" becomes
            // "</b>".
            int index2 = content.IndexOf(tag.Substring(0, 1) + "/" + tag.Substring(1), 0, StringComparison.OrdinalIgnoreCase);
            if (index2 == -1) return "";
            string output = content.Substring(index1 + tag.Length, index2 - index1 - tag.Length);
            return output;
        }
        /// <summary>
        /// 1 to 12 only
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public static string GetRomanNumeral(int num)
        {
            switch (num)
            {
                case 1: return "I";
                case 2: return "II";
                case 3: return "III";
                case 4: return "IV";
                case 5: return "V";
                case 6: return "VI";
                case 7: return "VII";
                case 8: return "VIII";
                case 9: return "IX";
                case 10: return "X";
                case 11: return "XI";
                case 12: return "XII";
                default: return "";
            }
        }
        /// <summary>
        /// Returns num line breaks; zero or a negative count gives an empty string.
        /// </summary>
        public static string GetEnter(int num)
        {
            string temp1 = "";
            for (int i = 1; i <= num; i++)
            {
                temp1 += Environment.NewLine;
            }
            return temp1;
        }
        public static int GetMonthNumFromName(string monthName)
        {

            // Matching ignores case, and an unknown name returns 0.
            switch (monthName.ToUpper())
            {
                case "JANUARY":
                case "JAN":
                    return 1;
                case "FEB":
                case "FEBRUARY":
                    return 2;
                case "MAR":
                case "MARCH":
                    return 3;
                case "APR":
                case "APRIL":
                    return 4;
                case "MAY":
                    return 5;
                case "JUN":
                case "JUNE":
                    return 6;
                case "JUL":
                case "JULY":
                    return 7;
                case "AUG":
                case "AUGUST":
                    return 8;
                case "SEP":
                case "SEPTEMBER":
                    return 9;
                case "OCTOBER":
                case "OCT":
                    return 10;
                case "NOV":
                case "NOVEMBER":
                    return 11;
                case "DEC":
                case "DECEMBER":
                    return 12;
                default:
                    return 0;
            }
        }
        public static double AddHourMins(double hr1, double hr2)
        {
            var temp1 = hr1 + hr2;
            // Both values are hour.minutes; while the minute part passes .59, sixty minutes turn
            // into one hour: 1.45 + 0.30 = 1.75, which becomes 2.15.
            while (temp1 > (int)temp1 + 0.59)
            {
                temp1 = (temp1 - (0.6)) + 1;
            }
            return temp1;
        }
        /// <summary>
        /// In hours not degrees
        /// 17.61 = 17:60 h:min
        /// </summary>
        /// <param name="degf"></param>
        /// <returns></returns>
        public static double DegFractToDec(double degf)
        {
            // Same conversion as DegToDec: 17.30 gives 17 + 0.30 / 60 * 100 = 17.5.
            return (int)degf + (Fract(degf) / 60) * 100;
        }
        /// <summary>
        /// In hours not degrees
        /// 17.60  -> 17.36 where fract part is in 100 format
        /// </summary>
        /// <param name="hourDec"></param>
        /// <returns></returns>
        public static double DecFractToDeg(double hourDec)
        {
            // Inverse of DegFractToDec: 17.5 gives 17 + 0.5 * 0.6 = 17.30.
            return (int)hourDec + Fract(hourDec)*0.6;
        }
        public static double TimeToDec(DateTime time)
        {
            // Milliseconds are ignored: 13:30:36 gives 13.51.
            return time.Hour + time.Minute / 60.0 + time.Second / 3600.0;
        }
        public static double GhatiToHours(double ghati)
        {
            // The first step scales by 24/60, so 10 ghatis become 4 hours.
            var val1 = (ghati * 24) / 60;

            var val2 = Math.Truncate(val1);
            return val2 + (val1 - val2) / 60;

        }       
        public static int GetHouseCount(int countFrom, int countTo)
        {
            var total = 0;
            // Inclusive count that wraps past 12: from 10 to 2 gives 2 + 12 - 10 + 1 = 5, and the
            // same house gives 1.
            if (countFrom <= countTo)
                total = countTo - countFrom + 1;
            else
                total = countTo + 12 - countFrom + 1;
            return total;
        }
    }
}
