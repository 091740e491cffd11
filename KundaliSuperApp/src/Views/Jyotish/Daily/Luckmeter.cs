/*
 * Builds a daily luck page by scoring today's chart (AToday) against the person's natal chart
 * (APer), both read from BaseComponent. OnParametersSet runs TestNull and then Calculate, which
 * builds the MuhurthaYogas and HoroCalc202x2.Daily calculators from today's chart. Any exception
 * there redirects to /welcome/index instead. Every score, narration and lucky-number property is a
 * getter that recomputes from those two calculators on each read, with nothing cached. LuckScore
 * weights the factor scores into one percentage, and BuildRenderTree draws it with a bar and text
 * per factor. GoPrev and GoNext move the date by one day, rebuild and redraw.
 */
using KundaliSuperApp.Classes;
using KundaliSuperApp.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using HoroCalc202x2;
using System.Net.Http;
using HoroCalc202x2.Muhurtha;

namespace KundaliSuperApp.Views.Jyotish.Daily;

/// <summary>
/// Page reached at /daily/luckmeter; it declares no [Parameter] members, so its input is the shared
/// state read through AToday, APer and Global.
/// </summary>
[Route("/daily/luckmeter")]

public class Luckmeter : BaseComponent
{
    [Inject] private Encrypto Encrypter { get; set; }
    /// <summary>
    /// Supplies VimshotDays for the dasha score and ChangeTodayDate for stepping the day.
    /// </summary>
    [Inject] private Globals Global { get; set; }

    [Inject] private NavManager Nav { get; set; }

    [Inject] private Database Db { get; set; }

    [Inject] private IJSRuntime JSRunTime { get; set; }

    [Inject] private HttpClient HttpClient { get; set; }

    /// <summary>
    /// Used only to leave the page when setup in OnParametersSet throws.
    /// </summary>
    [Inject] private NavigationManager Navigation { get; set; }

    /// <summary>
    /// Stays null until Calculate runs; the yoga getters dereference it, so reading them before a
    /// successful Calculate throws NullReferenceException.
    /// </summary>
    private MuhurthaYogas MuhuYogas { get; set; }
    /// <summary>
    /// Written with HoroCalc202x2 because the bare name Daily also names a namespace enclosing this
    /// file.
    /// </summary>
    private HoroCalc202x2.Daily Daily { get; set; }

    public DateTime Today { get; set; }

    /// <summary>
    /// Chart factors count 1.25 times, calendar factors once, the three negative flags are
    /// subtracted twice over, and each muhurtha yoga present adds 200; the total is then scaled
    /// against 100 per chart and calendar factor.
    /// </summary>
    public int LuckScore
    {
        get
        {
            // The chart list holds factors computed against APer's natal chart; the calendar list
            // holds those computed from today's chart alone.
            List<int> chartScores = new();
            List<int> calendarScores = new();
            // Each negative entry is 100 when its condition holds and 0 otherwise, so it only ever
            // subtracts.
            List<int> negative = new();
            List<int> yogaBonuses = new();

            List<List<int>> lls = new();

            var a = AToday.BaseAstro;

            chartScores.Add(MoonScore);
            chartScores.Add(TaraScore);
            chartScores.Add(DashaScore);
            chartScores.Add(JupiterScore);
            chartScores.Add(SaturnScore);
            chartScores.Add(MarsScore);
            chartScores.Add(MercuryScore);

            calendarScores.Add(DayScore);
            calendarScores.Add(TithiScore);
            calendarScores.Add(KaranScore);
            calendarScores.Add(YogaScore);
            calendarScores.Add(ChogadiaScore);
            calendarScores.Add(HoraScore);

            negative.Add(RahukaalScore);
            negative.Add(BhadraScore);
            negative.Add(PanchakScore);

            // Each yoga present adds 100 here, doubled to 200 below; up to five can apply.
            if (MuhuYogas.SarvarthSiddhi)
            {
                yogaBonuses.Add(100);
            }

            if (MuhuYogas.AmritSiddhi)
            {
                yogaBonuses.Add(100);
            }

            if (MuhuYogas.Ravi)
            {
                yogaBonuses.Add(100);
            }

            if (MuhuYogas.DwiPushkar)
            {
                yogaBonuses.Add(100);
            }

            if (MuhuYogas.TriPushkar)
            {
                yogaBonuses.Add(100);
            }

            lls.Add(chartScores);
            lls.Add(calendarScores);
            lls.Add(negative);
            lls.Add(yogaBonuses);

            decimal scoreobtained = 0;
            // percent = (score / maxscore) * 100

            foreach (var ls in chartScores)
            {
                // With the 1.25 weight, all seven chart factors at 100 give 875 against the 700
                // the divisor allows for them.
                scoreobtained += ls * 1.25m;
            }

            foreach (var ls in calendarScores)
            {
                scoreobtained += ls;
            }

            foreach (var ls in negative)
            {
                // Negative flags take 200 each, up to 600 when Rahukaal, Bhadra and Panchak all
                // apply.
                scoreobtained -= ls * 2;
            }

            foreach (var ls in yogaBonuses)
            {
                scoreobtained += ls * 2;
            }

            // Only chart and calendar factors enter the divisor, giving 13 × 100 = 1300; the 1.25
            // weight and the yoga bonuses are not counted, which is why the raw result can pass
            // 100.
            var maxscore = (chartScores.Count + calendarScores.Count) * 100;

            // Example: chart and calendar factors all at 50, no negatives and one yoga give 437.5
            // + 300 + 200 = 937.5, and 937.5 / 1300 × 100 = 72.1, truncated by the int cast to 72.
            var percent = (int)((scoreobtained / maxscore) * 100);

            // Only the upper end is clamped; a percentage below zero is returned as is and falls
            // in ScoreNarr's lowest band.
            if (percent > 100)
            {
                percent = 100;
            }

            return percent;
        }
    }


    /// <summary>
    /// Picks up to three sign numbers from today's chart and returns them as text joined by ", ",
    /// or an empty string when every candidate is excluded.
    /// </summary>
    public string LuckyNums
    {
        get
        {
            List<int> excludedSigns = new();
            List<int> candidateSigns = new();
            string str = "";

            var natalChart = APer.BaseAstro;
            var todaychart = AToday.BaseAstro;

            var natalSign = natalChart.Sign;
            var todaySign = todaychart.Sign;

            // Keeps each list free of duplicates, so a sign reached by two counts or two houses is
            // listed once and cannot fill two of the three slots.
            Action<int, List<int>> addOnce = (signum, coll) =>
            {
                if (!coll.Contains(signum))
                {
                    coll.Add(signum);
                }
            };

            // Up to six excluded signs: those GetSignCountingFromSign gives for counts 5, 7 and 11
            // from the natal sign, then the same counts from today's sign.
            addOnce((int)todaychart.GetSignCountingFromSign(natalSign, 5), excludedSigns);
            addOnce((int)todaychart.GetSignCountingFromSign(natalSign, 7), excludedSigns);
            addOnce((int)todaychart.GetSignCountingFromSign(natalSign, 11), excludedSigns);

            addOnce((int)todaychart.GetSignCountingFromSign(todaySign, 5), excludedSigns);
            addOnce((int)todaychart.GetSignCountingFromSign(todaySign, 7), excludedSigns);
            addOnce((int)todaychart.GetSignCountingFromSign(todaySign, 11), excludedSigns);

            // Insertion order here is the priority order of the result (houses 1, 4, 7, 10, 5, 9,
            // 2), since the loop below takes candidates front to back.
            addOnce((int)todaychart.GetHouseSign(HoroCalc.House.First), candidateSigns);
            addOnce((int)todaychart.GetHouseSign(HoroCalc.House.Fourth), candidateSigns);
            addOnce((int)todaychart.GetHouseSign(HoroCalc.House.Seventh), candidateSigns);
            addOnce((int)todaychart.GetHouseSign(HoroCalc.House.Tenth), candidateSigns);
            addOnce((int)todaychart.GetHouseSign(HoroCalc.House.Fifth), candidateSigns);
            addOnce((int)todaychart.GetHouseSign(HoroCalc.House.Ninth), candidateSigns);
            addOnce((int)todaychart.GetHouseSign(HoroCalc.House.Second), candidateSigns);

            var nums = new List<int>();

            // Example: candidates 3, 6, 9, 12, 7 with 6 excluded give nums 3, 9, 12 and the text
            // "3, 9, 12", and the loop stops there.
            foreach (var w in candidateSigns)
            {
                if (!excludedSigns.Contains(w))
                {
                    nums.Add(w);
                    // The first accepted number replaces the empty string; later ones follow a
                    // comma and space, which LuckyColors splits and trims.
                    if (nums.Count > 1)
                    {
                        str += ", " + w.ToString();
                    }
                    else
                    {
                        str = w.ToString();
                    }
                }

                // Checked after each candidate so the loop ends as soon as the third number is
                // taken.
                if (nums.Count >= 3)
                {
                    break;
                }
            }

            return str;
        }
    }


    public string LuckyColors
    {
        get
        {
            // The lucky numbers are parsed back from their text, so this must stay in step with
            // the LuckyNums format: whole sign numbers joined by commas, with the spaces removed
            // by Trim. No lucky numbers give no colours.
            var nums = LuckyNums;
            // Each piece is trimmed before the lookup, so " 9" becomes "9"; a number that is not a
            // key of SignColors makes the dictionary indexer throw KeyNotFoundException.
            var split = nums.Split(',', StringSplitOptions.RemoveEmptyEntries);

            var str = "";


            foreach (var s in split)
            {
                // Colours follow the order of the lucky numbers and can repeat, since SignColors
                // maps several signs to the same colour.
                if (str.Length > 0)
                {
                    str += ", " + Gen(SignColors[s.Trim()]);
                }
                else
                {
                    str = Gen(SignColors[s.Trim()]);
                }
            }

            return str;
        }
    }


    /// <summary>
    /// Passes Daily's value through unchanged; LuckScore's divisor treats each such factor as worth
    /// at most 100.
    /// </summary>
    public int TithiScore
    {
        get
        {
            return Daily.GetTithiScore();
        }
    }


    public int DayScore
    {
        get
        {
            return Daily.GetDayScore();
        }
    }


    /// <summary>
    /// Binary factor: 100 for an auspicious karan, else 0, so KaranNarr's threshold of 50 simply
    /// splits the two cases.
    /// </summary>
    public int KaranScore
    {
        get
        {
            if (Daily.IsKaranAuspicious())
            {
                return 100;
            }
            else
            {
                return 0;
            }
        }
    }


    /// <summary>
    /// The Daily built from today's chart is given the natal chart, so this compares today with the
    /// birth chart.
    /// </summary>
    public int TaraScore
    {
        get
        {
            return Daily.GetTaraScore(APer.BaseAstro);
        }
    }

    public int YogaScore
    {
        get
        {
            if (Daily.IsYogaAuspicious())
            {
                return 100;
            }
            else
            {
                return 0;
            }
        }
    }


    public int HoraScore
    {
        get
        {
            return Daily.GetHoraScore();
        }
    }


    /// <summary>
    /// Here 100 marks an unfavourable condition: LuckScore subtracts it and PanchakNarr tests for
    /// 0.
    /// </summary>
    public int PanchakScore
    {
        get
        {
            if (Daily.IsPanchak())
            {
                return 100;
            }
            else
            {
                return 0;
            }
        }
    }


    /// <summary>
    /// Same pattern as PanchakScore: 100 while Bhadra applies, subtracted in LuckScore.
    /// </summary>
    public int BhadraScore
    {
        get
        {
            if (Daily.IsBhadra())
            {
                return 100;
            }
            else
            {
                return 0;
            }
        }
    }


    /// <summary>
    /// Same pattern as PanchakScore: 100 during Rahukaal, subtracted in LuckScore.
    /// </summary>
    public int RahukaalScore
    {
        get
        {
            if (Daily.IsRahukaal())
            {
                return 100;
            }
            else
            {
                return 0;
            }
        }
    }


    /// <summary>
    /// Today's Daily is given the natal chart and the period lengths from Global.VimshotDays.
    /// </summary>
    public int DashaScore
    {
        get
        {
            //Score of Dasha/Sookshmadasha
            return Daily.GetSookshmaDasha(APer.BaseAstro, Global.VimshotDays);
        }
    }


    /// <summary>
    /// This and the Mars, Saturn, Jupiter and Moon getters below each score today's chart against
    /// the natal chart from APer.
    /// </summary>
    public int MercuryScore
    {
        get
        {
            return Daily.GetMercuryTransitScore(APer.BaseAstro);
        }
    }


    public int MarsScore
    {
        get
        {
            return Daily.GetMarsTransitScore(APer.BaseAstro);
        }
    }


    public int SaturnScore
    {
        get
        {
            return Daily.GetSaturnTransitScore(APer.BaseAstro);
        }
    }


    public int JupiterScore
    {
        get
        {
            return Daily.GetJupiterTransitScore(APer.BaseAstro);
        }
    }


    public int MoonScore
    {
        get
        {
            return Daily.GetScoreMoon(APer.BaseAstro);
        }
    }


    /// <summary>
    /// Chogadia and hora are scored from today's chart alone.
    /// </summary>
    public int ChogadiaScore
    {
        get
        {
            return Daily.GetChogadiaScore();
        }
    }


    /// <summary>
    /// The five yoga flags are read straight from MuhuYogas; BuildRenderTree shows a row only for
    /// those that are true.
    /// </summary>
    public bool SarvarthSiddhiYoga
    {
        get
        {
            return MuhuYogas.SarvarthSiddhi;
        }
    }


    public bool AmritSiddhiYoga
    {
        get
        {
            return MuhuYogas.AmritSiddhi;
        }
    }


    public bool RaviYoga
    {
        get
        {
            return MuhuYogas.Ravi;
        }
    }


    public bool DwipushkarYoga
    {
        get
        {
            return MuhuYogas.DwiPushkar;
        }
    }


    public bool TriPushkarYoga
    {
        get
        {
            return MuhuYogas.TriPushkar;
        }
    }


    /// <summary>
    /// Maps LuckScore onto bands 90 and up, 75–89, 60–74, 50–59, 40–49, 30–39 and below 30; for
    /// example 72 picks score60. The score is recomputed here, apart from the value shown above it.
    /// </summary>
    public string ScoreNarr
    {
        get
        {
            var score = LuckScore;

            if (score >= 90)
            {
                return Gen("luck", "score90");
            }
            else if (score < 90 && score >= 75)
            {
                return Gen("luck", "score75");
            }
            else if (score < 75 && score >= 60)
            {
                return Gen("luck", "score60");
            }
            else if (score < 60 && score >= 50)
            {
                return Gen("luck", "score50");
            }
            else if (score < 50 && score >= 40)
            {
                return Gen("luck", "score40");
            }
            else if (score < 40 && score >= 30)
            {
                return Gen("luck", "score30");
            }
            else
            {
                return Gen("luck", "scoreLess");
            }
        }
    }


    /// <summary>
    /// Each numeric-factor narration picks good wording at 50 or above and bad wording below it.
    /// </summary>
    public string TithiNarr
    {
        get
        {
            if (TithiScore >= 50)
            {
                return Gen("luck", "tithiGood");
            }
            else
            {
                return Gen("Luck", "tithiBad");
            }
        }
    }



    public string DayNarr
    {
        get
        {
            if (DayScore >= 50)
            {
                return Gen("luck", "dayGood");
            }
            else
            {
                return Gen("luck", "dayBad");
            }
        }
    }



    public string KaranNarr
    {
        get
        {
            if (KaranScore >= 50)
            {
                return Gen("luck", "karanGood");
            }
            else
            {
                return Gen("luck", "karanBad");
            }
        }
    }


    public string YogaNarr
    {
        get
        {
            if (YogaScore >= 50)
            {
                return Gen("luck", "yogaGood");
            }
            else
            {
                return Gen("luck", "yogaBad");
            }
        }
    }


    public string TaraNarr
    {
        get
        {
            if (TaraScore >= 50)
            {
                return Gen("luck", "taraGood");
            }
            else
            {
                return Gen("luck", "taraBad");
            }
        }
    }


    public string HoraNarr
    {
        get
        {
            if (HoraScore >= 50)
            {
                return Gen("luck", "horaGood");
            }
            else
            {
                return Gen("luck", "horaBad");
            }
        }
    }


    /// <summary>
    /// The three negative narrations test for exactly 0, matching the 0 or 100 their scores take.
    /// </summary>
    public string PanchakNarr
    {
        get
        {
            if (PanchakScore == 0)
            {
                return Gen("luck", "noPanchak");
            }
            else
            {
                return Gen("luck", "yesPanchak");
            }
        }
    }


    public string BhadraNarr
    {
        get
        {
            if (BhadraScore == 0)
            {
                return Gen("luck", "noBhadra");
            }
            else
            {
                return Gen("luck", "yesBhadra");
            }
        }
    }


    public string RahukaalNarr
    {
        get
        {
            if (RahukaalScore == 0)
            {
                return Gen("luck", "noRahukaal");
            }
            else
            {
                return Gen("luck", "yesRahukaal");
            }
        }
    }


    public string DashaNarr
    {
        get
        {
            if (DashaScore >= 50)
            {
                return Gen("luck", "dashaGood");
            }
            else
            {
                return Gen("luck", "dashaBad");
            }
        }
    }


    public string ChogadiaNarr
    {
        get
        {
            if (ChogadiaScore >= 50)
            {
                return Gen("luck", "chogadiaGood");
            }
            else
            {
                return Gen("luck", "chogadiaBad");
            }
        }
    }


    public string MercuryNarr
    {
        get
        {
            if (MercuryScore >= 50)
            {
                return Gen("luck", "mercGood");
            }
            else
            {
                return Gen("luck", "mercBad");
            }
        }
    }


    public string JupiterNarr
    {
        get
        {
            if (JupiterScore >= 50)
            {
                return Gen("luck", "jupGood");
            }
            else
            {
                return Gen("luck", "jupBad");
            }
        }
    }


    public string MarsNarr
    {
        get
        {
            if (MarsScore >= 50)
            {
                return Gen("luck", "marsGood");
            }
            else
            {
                return Gen("luck", "marsBad");
            }
        }
    }


    public string SaturnNarr
    {
        get
        {
            if (SaturnScore >= 50)
            {
                return Gen("luck", "saturnGood");
            }
            else
            {
                return Gen("luck", "saturnBad");
            }
        }
    }


    public string MoonNarr
    {
        get
        {
            if (MoonScore >= 50)
            {
                return Gen("luck", "moonGood");
            }
            else
            {
                return Gen("luck", "moonBad");
            }
        }
    }

    /// <summary>
    /// Any exception from TestNull or Calculate is swallowed and replaced by a redirect without
    /// forced reload or history replacement. Daily is assigned last in Calculate, so after a failed
    /// first load it is still null and BuildRenderTree draws nothing.
    /// </summary>
    protected override void OnParametersSet()
    {
        try
        {
            TestNull();

            Calculate();
        }
        catch
        {
            Navigation.NavigateTo("/welcome/index", false, false);
        }
    }

    /// <summary>
    /// Every score and yoga getter depends on these two objects, so this must run again whenever
    /// today's chart changes.
    /// </summary>
    private void Calculate()
    {
        MuhuYogas = new(AToday.BaseAstro);
        Daily = new(AToday.BaseAstro);

    }

    /// <summary>
    /// Steps to the day after the date in AToday's birth data, then rebuilds the calculators before
    /// asking for a redraw.
    /// </summary>
    public void GoNext()
    {
        Global.ChangeTodayDate(AToday.BirthData.GetBirthDate().AddDays(1));
        Calculate();
        StateHasChanged();
    }

    /// <summary>
    /// Mirror of GoNext, one day back.
    /// </summary>
    public void GoPrev()
    {
        Global.ChangeTodayDate(AToday.BirthData.GetBirthDate().AddDays(-1));
        Calculate();
        StateHasChanged();
    }

    /// <summary>
    /// Draws the date header with previous and next buttons, the overall score, lucky numbers and
    /// colours, then one row per factor and per active yoga. Sequence numbers are fixed per call
    /// site for Blazor's diffing; the helpers wrap their output in a region, so their own numbering
    /// restarts at 0 and they can be called from several places.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Navigation away may be pending, so nothing is drawn until the scores exist.
        if (Daily == null)
            return;

        // The header shows today's chart date with its time as well as the day.
        var date = AToday.BaseAstro.BirthDetails.GetBirthDate();

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "con-detail-sec");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "con-detail-container con-text mt-3");

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "top-heading px-1 mt-2 text-center");
        builder.OpenElement(6, "h6");
        // The two buttons use sequence numbers 66–73, which no other call site in this method
        // takes.
        builder.OpenElement(66, "button");
        builder.AddAttribute(67, "class", "btn border-0 p-1");
        builder.AddAttribute(68, "onclick", EventCallback.Factory.Create(this, GoPrev));
        builder.AddMarkupContent(69, "<img src=\"img/previous.png\" width=\"24\" alt>");
        builder.CloseElement();
        builder.AddContent(7, date.ToString("dd"));
        builder.AddContent(8, " ");
        // MMMM is formatted in the invariant culture, as the result is used as a lookup key for
        // Gen.
        builder.AddContent(9, Gen("Months", date.ToString("MMMM", System.Globalization.CultureInfo.InvariantCulture)));
        builder.AddContent(10, ", ");
        builder.AddContent(11, date.ToString("yyyy hh:mm tt"));
        builder.OpenElement(70, "button");
        builder.AddAttribute(71, "class", "btn border-0 p-1");
        builder.AddAttribute(72, "onclick", EventCallback.Factory.Create(this, GoNext));
        builder.AddMarkupContent(73, "<img src=\"img/forwardd.png\" width=\"24\" alt>");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "top-heading px-1 mt-2");
        builder.OpenElement(14, "h6");
        builder.OpenElement(15, "strong");
        builder.AddContent(16, Gen("luck", "luckMeter"));
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenElement(17, "p");
        builder.AddContent(18, Gen("luck", "description"));
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(19, "div");
        builder.AddAttribute(20, "class", "pre-item mb-4");
        builder.OpenElement(21, "div");
        builder.AddAttribute(22, "class", "top-heading px-1 mt-2");
        builder.OpenElement(23, "h6");
        builder.OpenElement(24, "strong");
        builder.AddContent(25, Gen("luck", "scoreDes"));
        builder.AddContent(26, " ");
        builder.OpenElement(27, "span");
        // LuckScore is read here, again for the bar and again inside ScoreNarr; each read
        // recomputes every factor through Daily.
        builder.AddContent(28, LuckScore);
        builder.AddContent(29, "%");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        RenderBar(builder, 30, LuckScore);
        builder.OpenElement(31, "div");
        builder.AddAttribute(32, "class", "mt-2");
        builder.AddContent(33, ScoreNarr);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(34, "<hr>");
        builder.CloseElement();

        // LuckyColors reads LuckyNums again to derive its colours, so both sections rest on the
        // same numbers.
        RenderTextSection(builder, 35, Gen("LuckyN"), LuckyNums);
        RenderTextSection(builder, 36, Gen("PrediText", "LCol"), LuckyColors);

        builder.OpenElement(37, "div");
        builder.AddAttribute(38, "class", "pre-item mb-4");
        builder.OpenElement(39, "div");
        builder.AddAttribute(40, "class", "top-heading px-1 mt-2");
        builder.OpenElement(41, "h6");
        builder.OpenElement(42, "strong");
        builder.AddContent(43, Gen("luck", "factors"));
        builder.CloseElement();
        builder.CloseElement();

        // Each factor title pairs a label with the day's value, looked up by index or name through
        // Gen.
        RenderFactor(builder, 44, Gen("Tithi") + " : " + Gen("Tithi", AToday.BaseAstro.TithiNum), TithiScore, TithiNarr);
        // DayOfWeek is cast to int, so Sunday is 0 and Saturday 6.
        RenderFactor(builder, 45, Gen("Day") + " : " + Gen("DAY", (int)AToday.BaseAstro.BirthDetails.GetBirthDate().DayOfWeek), DayScore, DayNarr);
        RenderFactor(builder, 46, Gen("Karan") + " : " + Gen("KARAN", (int)AToday.BaseAstro.Karan), KaranScore, KaranNarr);
        RenderFactor(builder, 47, Gen("Yoga") + " : " + Gen("Yoga", (int)AToday.BaseAstro.Yoga), YogaScore, YogaNarr);
        // The tara name comes from the natal chart's GetNavTara for today's nakshatra, matching
        // the natal-against-today comparison in TaraScore.
        RenderFactor(builder, 48, Gen("Tara") + " : " + Gen("NAV", (int)APer.BaseAstro.GetNavTara(AToday.BaseAstro.Nakshatra)), TaraScore, TaraNarr);
        RenderFactor(builder, 49, Gen("hora") + " : " + Gen("Hora", AToday.BaseAstro.GetHora().ToString()), HoraScore, HoraNarr);
        // These three bars show 100 when the condition applies, so a full bar here marks an
        // unfavourable factor.
        RenderFactor(builder, 50, Gen("panchak"), PanchakScore, PanchakNarr);
        RenderFactor(builder, 51, Gen("BhadraYoga"), BhadraScore, BhadraNarr);
        RenderFactor(builder, 52, Gen("Rahukaal"), RahukaalScore, RahukaalNarr);
        RenderFactor(builder, 53, Gen("Sookshmadasha"), DashaScore, DashaNarr);
        RenderFactor(builder, 54, Gen("topics", "daily.chogadia"), ChogadiaScore, ChogadiaNarr);
        RenderFactor(builder, 55, Gen("luck", "moonTransit"), MoonScore, MoonNarr);
        RenderFactor(builder, 56, Gen("luck", "mercTransit"), MercuryScore, MercuryNarr);
        RenderFactor(builder, 57, Gen("luck", "jupTransit"), JupiterScore, JupiterNarr);
        RenderFactor(builder, 58, Gen("luck", "marTransit"), MarsScore, MarsNarr);
        RenderFactor(builder, 59, Gen("luck", "saturnTransit"), SaturnScore, SaturnNarr);

        // Yoga rows appear only when the yoga holds, each with a full bar; their fixed sequence
        // numbers 60–64 let the diff add or drop each row on its own.
        if (SarvarthSiddhiYoga)
        {
            RenderFactor(builder, 60, Gen("luck", "sarvarthSiddhi"), 100, Gen("luck", "sarvarthSiddhiDesc"));
        }

        if (AmritSiddhiYoga)
        {
            RenderFactor(builder, 61, Gen("luck", "amritSiddhi"), 100, Gen("luck", "amritSiddhiDesc"));
        }

        if (RaviYoga)
        {
            RenderFactor(builder, 62, Gen("luck", "raviYoga"), 100, Gen("luck", "raviYogaDesc"));
        }

        if (DwipushkarYoga)
        {
            RenderFactor(builder, 63, Gen("luck", "dwipushkar"), 100, Gen("luck", "dwipushkarDesc"));
        }

        if (TriPushkarYoga)
        {
            RenderFactor(builder, 64, Gen("luck", "tripushkar"), 100, Gen("luck", "tripushkarDesc"));
        }

        // Closes the heading div that also holds the factor rows; the rule then goes inside the
        // pre-item, and the pre-item, container and outer section close in turn.
        builder.CloseElement();
        builder.AddMarkupContent(65, "<hr>");
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// The CSS width is the score as a percent, so 72 gives width:72%; values outside 0–100 are
    /// written through as they are.
    /// </summary>
    private static void RenderBar(RenderTreeBuilder builder, int sequence, int score)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "pro-container");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "skill");
        builder.AddAttribute(4, "style", "width:" + score.ToString() + "%");
        builder.AddContent(5, score);
        builder.AddContent(6, "%");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Titled paragraph with a trailing rule, used for the lucky numbers and colours.
    /// </summary>
    private static void RenderTextSection(RenderTreeBuilder builder, int sequence, string title, string text)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "pre-item mb-4");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "top-heading px-1 mt-2");
        builder.OpenElement(4, "h6");
        builder.OpenElement(5, "strong");
        builder.AddContent(6, title);
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenElement(7, "p");
        builder.AddContent(8, text);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(9, "<hr>");
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// One factor row of bold title, score bar and narration; the nested RenderBar opens its own
    /// region, so its numbers do not clash with this one's.
    /// </summary>
    private static void RenderFactor(RenderTreeBuilder builder, int sequence, string title, int score, string narration)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "top-heading px-1 mt-3");
        builder.OpenElement(2, "h6");
        builder.OpenElement(3, "strong");
        builder.AddContent(4, title);
        builder.CloseElement();
        builder.CloseElement();
        RenderBar(builder, 5, score);
        builder.OpenElement(6, "p");
        builder.AddAttribute(7, "class", "mt-1");
        builder.AddContent(8, narration);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseRegion();
    }


    /// <summary>
    /// Maps sign numbers, as text in the form LuckyNums produces, to colour keys passed to Gen;
    /// keys are strings because LuckyColors looks up the split text directly. As a static field it
    /// is shared by every instance.
    /// </summary>
    public static Dictionary<string, string> SignColors = new()
    {
        {"1", "orange" },
        {"2", "white" },
        {"3", "multiColored" },
        {"4", "maroon" },
        {"5", "orange" },
        {"6", "green" },
        {"7", "brown" },
        {"8", "dusty" },
        {"9", "yellow" },
        {"10", "black" },
        {"11", "blue" },
        {"12", "yellow" },
    };
}
