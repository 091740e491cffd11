/*
 * Helpers for angle and time arithmetic: wrapping values into a range, splitting a number into
 * whole and fractional parts, converting between decimal and base-60 notations, and a few small
 * text and date lookups. Fix truncates toward zero and Fract returns what Fix leaves behind, and
 * many of the conversions are built from these two. AddDecValToDate cascades a decimal amount from
 * years down to seconds. The methods share no state and can be called in any order.
 */
using System;

namespace HoroFunctions
{
    public static class Functions
    {
        public enum DecDateTypes
        {
            DecDateYear = 1,
            DecDateDay = 3,
            DecDateHour = 4,
            DecDateMinute = 5,
            DecDateSecond = 6
        }

        /// <summary>
        /// Days per year that AddDecValToDate uses to turn a fractional year into days.
        /// </summary>
        public const double YEARSPAN = 365.2564;
        /// <summary>
        /// Wraps into the range (0, 360]: 725 gives 5, -30 gives 330, and 0 gives 360. It steps one
        /// 360 at a time, so the loop count grows with the size of the input.
        /// </summary>
        public static double Expunger360<T>(T arg)
        {
            double num = Convert.ToDouble(arg);

            while (num > 360)
                num -= 360;

            while (num <= 0)
                num += 360;

            return num;
        }

        public static double Expunger12<T>(T arg)
        {
            double num = Convert.ToDouble(arg);

            while (num > 12)
                num -= 12;

            while (num <= 0)
                num += 12;

            return num;
        }

        /// <summary>
        /// The sign follows the input: Fix(-2.75) is -2, so -2.75 gives -0.75.
        /// </summary>
        public static double Fract(double Value)
        {
            double whole = Fix(Value);
            return Value - whole;
        }
        public static double ExpungeCustom(double ExpungeFrom, double Expunger)
        {
            while (ExpungeFrom > Expunger)
                ExpungeFrom -= Expunger;

            while (ExpungeFrom <= 0)
                ExpungeFrom += Expunger;

            return ExpungeFrom;
        }
        public static double STRFract(double value)
        {
            return Fract(value);
        }
        /// <summary>
        /// Each stage adds the whole part in its unit, converts the fraction to the next smaller
        /// unit, and switches ValType so the next block runs. For example, 1.5 days adds 1 day,
        /// then 12 hours, then 0 minutes and 0 seconds. The fraction of a second is dropped.
        /// </summary>
        public static DateTime AddDecValToDate(DateTime DateToUse, double DecVal, DecDateTypes ValType)
        {
            if (ValType == DecDateTypes.DecDateYear)
            {
                DateToUse = DateToUse.AddYears(Fix(DecVal));
                // A fractional year becomes days at the fixed YEARSPAN, not at the length of the
                // actual calendar year.
                DecVal = YEARSPAN * Fract(DecVal);
                ValType = DecDateTypes.DecDateDay;
            }

            if (ValType == DecDateTypes.DecDateDay)
            {
                DateToUse = DateToUse.AddDays(Fix(DecVal));
                DecVal = 24 * Fract(DecVal);
                ValType = DecDateTypes.DecDateHour;
            }

            if (ValType == DecDateTypes.DecDateHour)
            {
                DateToUse = DateToUse.AddHours(Fix(DecVal));
                DecVal = Fract(DecVal) * 60;
                ValType = DecDateTypes.DecDateMinute;
            }

            if (ValType == DecDateTypes.DecDateMinute)
            {
                DateToUse = DateToUse.AddMinutes(Fix(DecVal));
                DecVal = Fract(DecVal) * 60;
                ValType = DecDateTypes.DecDateSecond;
            }

            if (ValType == DecDateTypes.DecDateSecond)
            {
                DateToUse = DateToUse.AddSeconds(Fix(DecVal));
            }

            return DateToUse;
        }

        public static double Expunger<T>(T arg, double expVal)
        {
            double value = Convert.ToDouble(arg);
            while (value > expVal)
                value -= expVal;
            while (value <= 0)
                value += expVal;
            return value;
        }

        /// <summary>
        /// For 12.5, Minute is 30 and Seconds is 0, so the result is "12:30:0". Seconds are
        /// truncated, and no field is zero-padded.
        /// </summary>
        public static string DecToDeg(double ConvertMe)
        {
            double Minute = STRFract(ConvertMe) * 60;
            double Seconds = (int)(STRFract(Minute) * 60);
            const string sep = ":";
            return Fix(ConvertMe) + sep + Fix(Minute) + sep + Seconds;
        }

        public static double DegToDec(double convertMe)
        {
            // Reads the digits after the point as minutes: 10.30 gives 0.30 / 60 * 100 = 0.5, so
            // the result is 10.5.
            double Hundredth = ((Fract(convertMe) / 60) * 100);
            return (int)convertMe + Hundredth;
        }

        /// <summary>
        /// Takes the absolute value and removes whole days, so only the time of day on the fixed
        /// date 1900-01-01 matters. For example, 13.75 gives 13:45:00.
        /// </summary>
        public static DateTime DecToTime(double convertMe)
        {
            convertMe = Math.Abs(convertMe);
            while (convertMe >= 24)
                convertMe = convertMe - 24;
            double hour = (int)convertMe;
            double minute = Fract(convertMe) * 60;
            double second = (int)(Fract(minute) * 60);
            return new DateTime(1900, 1, 1, (int)hour, (int)minute, (int)second);
        }

        /// <summary>
        /// Truncates toward zero: 2.7 gives 2 and -2.7 gives -2.
        /// </summary>
        public static int Fix(double num)
        {
            return num > 0 ? (int)Math.Floor(num) : (int)Math.Ceiling(num);
        }

        /// <summary>
        /// Reads hours.minutes as total minutes: 2.30 gives 120 + 30 = 150.
        /// </summary>
        public static double MinToDec(double num)
        {
            double f = Math.Floor(num);
            return (f * 60) + ((num - f) * 100);
        }
        /// <summary>
        /// The inverse of MinToDec: 150 gives 2 + 0.5 * 0.6 = 2.30.
        /// </summary>
        public static double DecToMin(double num)
        {
            return (int)Math.Floor(num / 60.0) + Fract(num / 60.0) * .6;
        }

        /// <summary>
        /// Builds the closing tag by putting "/" after the tag's first character, so "&lt;b&gt;"
        /// becomes "&lt;/b&gt;". Matching ignores case, and the method returns empty when either
        /// tag is absent.
        /// </summary>
        public static string GetTextBetween(string content, string tag)
        {
            int startpos = content.IndexOf(tag, 0, StringComparison.OrdinalIgnoreCase);
            if (startpos == -1)
                return "";
            int closeTagStart = content.IndexOf(tag.Substring(0, 1) + "/" + tag.Substring(1), 0, StringComparison.OrdinalIgnoreCase);
            if (closeTagStart != -1)
                return content.Substring(startpos + tag.Length, closeTagStart - startpos - tag.Length);
            return "";
        }

        /// <summary>
        /// Covers only 1 to 12. Any other value gives an empty string.
        /// </summary>
        public static string GetRomanNumeral(int num)
        {
            switch (num)
            {
                case 1:
                    return "I";
                case 2:
                    return "II";
                case 3:
                    return "III";
                case 4:
                    return "IV";
                case 5:
                    return "V";
                case 6:
                    return "VI";
                case 7:
                    return "VII";
                case 8:
                    return "VIII";
                case 9:
                    return "IX";
                case 10:
                    return "X";
                case 11:
                    return "XI";
                case 12:
                    return "XII";
                default:
                    return "";
            }
        }

        public static string GetEnter(int num)
        {
            string strRET = "";

            for (int i = 1; i <= num; i++)
            {
                strRET += Environment.NewLine;
            }
            return strRET;
        }

        /// <summary>
        /// Accepts full or three-letter names in any case, and returns 0 for anything else.
        /// </summary>
        public static int GetMonthNumFromName(string monthName)
        {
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
            }

            return 0;

        }

        /// <summary>
        /// Both values are in hours.minutes form. While the part after the point exceeds .59, sixty
        /// minutes carry into an hour: 1.45 + 0.30 = 1.75 becomes 2.15.
        /// </summary>
        public static double AddHourMins(double hr1, double hr2)
        {
            double total = hr1 + hr2;

            while (total > ((int)total + .59))
            {
                total = total - .6 + 1;
            }

            return total;
        }

        /// <summary>
        /// Same arithmetic as DegToDec: 3.45 gives 3.75.
        /// </summary>
        public static double DegFractToDec(double degf)
        {
            return (int)degf + (Fract(degf) / 60) * 100;
        }
        /// <summary>
        /// Writes a decimal fraction as minutes after the point: 2.5 gives 2.30.
        /// </summary>
        public static double DecFractToDeg(double hourDec)
        {
            return (int)hourDec + Fract(hourDec) * .6;
        }

        /// <summary>
        /// For 13:45:30, the result is 13 + 0.75 + 0.00833, about 13.7583.
        /// </summary>
        public static double TimeToDec(DateTime time)
        {
            return time.Hour + (time.Minute / 60.0) + (time.Second / 3600.0);
        }
    }
}
