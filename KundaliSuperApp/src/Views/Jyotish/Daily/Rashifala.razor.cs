/*
 * Serves the /daily/rashifala page by turning two astrology objects, APer and AToday, into text
 * codes and lists that the page can use to pick its content. Each code property reads their
 * BaseAstro data on every access and builds a string from signs, weekdays, tithi, hora or yoga.
 * YogasFound also reads the MuhurthaYogas field. OnParametersSet creates that field from AToday's
 * chart, so the field must be set before YogasFound is read.
 */
using KundaliSuperApp.Classes;
using KundaliSuperApp.Langs;
using static KundaliSuperApp.Langs.Preds;
using KundaliSuperApp.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System.Net.Http.Json;
using static HoroCalc202x2.HoroCalc;
using HoroCalc202x2.Muhurtha;

namespace KundaliSuperApp.Views.Jyotish.Daily;

[Route("/daily/rashifala")]
public partial class Rashifala : BaseComponent
{
    /// <summary>
    /// Built from AToday's chart in OnParametersSet; YogasFound reads its flags and fails if it has
    /// not been built yet.
    /// </summary>
    private MuhurthaYogas Yogas;

    /// <summary>
    /// Pairs the Moon sign in APer with the Moon sign in AToday as "&lt;APer sign&gt;-&lt;AToday
    /// sign&gt;", with the enum names in their normal casing.
    /// </summary>
    public string RashifalaCode
    {
        get
        {
            string natalMoonSign = APer.BaseAstro.GetPlanetSign(PlanetEnu.Moon).ToString();
            string todayMoonSign = AToday.BaseAstro.GetPlanetSign(PlanetEnu.Moon).ToString();
            return $"{natalMoonSign}-{todayMoonSign}";
        }
    }

    public string JourneyCode
    {
        get
        {
            // The element comes from APer's sign but is worked out by AToday's GetSignElement;
            // both parts of the code are upper-cased.
            string Element = AToday.BaseAstro.GetSignElement(APer.BaseAstro.Sign).ToString().ToUpper();
            return $"{AToday.BaseAstro.BirthDetails.GetBirthDate().DayOfWeek.ToString().ToUpper()}-{Element}";
        }
    }

    /// <summary>
    /// The order is sign first, then weekday, the reverse of JourneyCode; for example, a Sunday
    /// gives "&lt;SUN SIGN&gt;-SUNDAY".
    /// </summary>
    public string FinanceCode
    {
        get
        {
            string sunSign = APer.BaseAstro.GetPlanetSign(PlanetEnu.Sun).ToString().ToUpper();
            return $"{sunSign}-{AToday.BaseAstro.BirthDetails.GetBirthDate().DayOfWeek.ToString().ToUpper()}";
        }
    }

    public int Nakshatra
    {
        get
        {
            return (int)AToday.BaseAstro.Nakshatra;
        }
    }

    /// <summary>
    /// Folds the second half of the tithi cycle onto the first: 16 through 29 become 1 through 14
    /// (20 gives "5"), while 1 through 15 and 30 pass through unchanged.
    /// </summary>
    public string TithiCode
    {
        get
        {
            int tithi = AToday.BaseAstro.TithiNum;
            if (tithi > 15 && tithi < 30)
            {
                var tp2 = tithi - 15;
                return $"{tp2.ToString()}";
            }

            return $"{tithi.ToString()}";
        }
    }

    public string DayCode
    {
        get
        {
            // Uses the day name in its normal casing, for example "Monday", unlike the upper-cased
            // weekdays in JourneyCode and FinanceCode.
            return AToday.BaseAstro.BirthDetails.GetBirthDate().DayOfWeek.ToString();
        }
    }

    public string HoraCode
    {
        get
        {
            return AToday.BaseAstro.GetHora().ToString();
        }
    }

    /// <summary>
    /// Maps each of the 27 listed yogas to a key string whose spelling differs from the enum name,
    /// so the strings must stay exactly as written; any other value gives an empty string.
    /// </summary>
    public string SSYoga
    {
        get
        {
            switch (AToday.BaseAstro.Yoga)
            {
                case YogaSS.Vishkumbha: return "YogVishKumbha";
                case YogaSS.Preeti: return "YogPriti";
                case YogaSS.Ayushman: return "YogAyusman";
                case YogaSS.Saubhagya: return "YogSaubhagya";
                case YogaSS.Sobhana: return "YogShobhana";
                case YogaSS.Atiganda: return "YogAtiganda";
                case YogaSS.Sukarman: return "YogSukarma";
                case YogaSS.Dhriti: return "YogDhriti";
                case YogaSS.Shoola: return "YogSula";
                case YogaSS.Ganda: return "YogGanda";
                case YogaSS.Vriddhi: return "YogVriddhi";
                case YogaSS.Dhruva: return "YogDhruva";
                case YogaSS.Vyaghata: return "YogVyaghata";
                case YogaSS.Harshana: return "YogHarshana";
                case YogaSS.Vajra: return "YogVajra";
                case YogaSS.Siddhi: return "YogSiddhi";
                case YogaSS.Vyatipata: return "YogVyatipata";
                case YogaSS.Variyan: return "YogVariyan";
                case YogaSS.Parigha: return "YogParigha";
                case YogaSS.Shiva: return "YogSiva";
                case YogaSS.Siddha: return "YogSiddha";
                case YogaSS.Sadhya: return "YogSadhya";
                case YogaSS.Shubha: return "YogSubha";
                case YogaSS.Shukla: return "YogSukla";
                case YogaSS.Brahma: return "YogBrahma";
                case YogaSS.Indra: return "YogIndra";
                case YogaSS.Vaidhriti: return "YogVaridhriti";
                default: return "";
            }
        }
    }


    /// <summary>
    /// Builds a new list on each read, with entries in this fixed order; each tuple holds the same
    /// label twice.
    /// </summary>
    public List<(string,string)> YogasFound
    {
        get
        {
            List<(string, string)> yogas = new();

            if (Yogas.AmritSiddhi)
            {
                yogas.Add(("AMRIT SIDDHI YOGA", "AMRIT SIDDHI YOGA"));
            }

            if (Yogas.Kakracha)
            {
                yogas.Add(("KRAKACH YOGA", "KRAKACH YOGA"));
            }

            if (Yogas.Hutashan)
            {
                yogas.Add(("Hutashan Yoga", "Hutashan Yoga"));
            }

            if (Yogas.Yamghant)
            {
                yogas.Add(("Yamghant Yoga", "Yamghant Yoga"));
            }

            if (Yogas.TithiShunyaLagnas)
            {
                yogas.Add(("Shunya Tithi Yoga", "Shunya Tithi Yoga"));
            }

            if (Yogas.TithiShunyaNakshatra)
            {
                yogas.Add(("Shunya Nakshatra Yoga", "Shunya Nakshatra Yoga"));
            }

            if (Yogas.Mrityu)
                yogas.Add(("Mrityu Yoga", "Mrityu Yoga"));

            // This entry is added only when Jupiter and Venus are both combust in today's chart,
            // not when just one of them is.
            if (AToday.BaseAstro.IsPlanetCombust(PlanetEnu.Jupiter) && AToday.BaseAstro.IsPlanetCombust(PlanetEnu.Venus))
                yogas.Add(("Jupiter-Venus Combust", "Jupiter-Venus Combust"));

            if (Yogas.VidalYoga)
                yogas.Add(("VIDAL YOGA", "VIDAL YOGA"));

            if (Yogas.Panchaka)
                yogas.Add(("PANCHAKA YOGA", "PANCHAKA YOGA"));

            if (Yogas.Vajra)
                yogas.Add(("VAJRA YOGA", "VAJRA YOGA"));

            if (Yogas.DwiPushkar)
                yogas.Add(("Dwipushkar YOGA", "Dwipushkar YOGA"));

            if (Yogas.TriPushkar)
                yogas.Add(("Tripushkar YOGA", "Tripushkar YOGA"));

            if (Yogas.SarvarthSiddhi)
                yogas.Add(("Sarvarth Siddhi Yoga", "Sarvarth Siddhi Yoga"));

            if (Yogas.Adham)
                yogas.Add(("Adham Yoga", "Adham Yoga"));

            if (Yogas.VishaTithi)
                yogas.Add(("Visha Yoga", "Visha Yoga"));

            if (Yogas.Ravi)
                yogas.Add(("Ravi Yoga", "Ravi Yoga"));

            if (Yogas.NakshatraGandanta)
                yogas.Add(("GandMool Nakshatra", "GandMool Nakshatra"));

            if (Yogas.DagdhaNakshatra)
                yogas.Add(("Dagdha Nakshatra", "Dagdha Nakshatra"));

            if (Yogas.Samvartak)
                yogas.Add(("Samvartak", "Samvartak"));

            if (Yogas.Siddhi)
                yogas.Add(("Siddhi Yoga", "Siddhi Yoga"));

            return yogas;
        }
    }

    /// <summary>
    /// Runs each time the parameters are set, so Yogas is rebuilt from the current AToday.
    /// </summary>
    protected override void OnParametersSet()
    {
        try
        {
            TestNull();
            Yogas = new MuhurthaYogas(AToday.BaseAstro);
        }
        catch
        {
            // If TestNull or the MuhurthaYogas constructor throws, the page goes to the welcome
            // page instead and Yogas keeps its earlier value, which may still be null.
            Navigation.NavigateTo("/welcome/index", false, false);
        }
    }
}
