/*
 * Builds the Tripataka chart for a Varshaphala year. On each parameter set it reads the annual
 * chart and year number from APer. It puts the Sun in the first cell at its annual sign and moves
 * each other planet from its natal sign by a step taken from the year number. It then draws the
 * twelve cells and a table of vedhas. GetTripataka fills four pieces of shared state: the sign
 * numbers and planet labels used for drawing, and the Houses and PlPosition maps that GetVedhas
 * reads to find which planets strike a given planet. If the calculation throws at any point, the
 * user is sent to the welcome route instead.
 */
using HoroCalc202x2;
using KundaliSuperApp.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System.Collections.Generic;
using System.Net.Http;
using KundaliSuperApp.Classes;

namespace KundaliSuperApp.Views.Jyotish.Varshaphala.Horoscope
{
    [Route("/varshaphala/tripataka")]
    public class Tripataka:BaseComponent
    {
        /// <summary>
        /// Order in which house indexes 0 to 11 are emitted as chart cells. Each cell is identified
        /// by its tc-o-N and tc-n-N class names, where N is the index plus one, so this array fixes
        /// only the sequence of elements in the markup.
        /// </summary>
        static readonly int[] ChartCellOrder = { 1, 0, 11, 10, 9, 8, 7, 6, 5, 4, 3, 2 };
        /// <summary>
        /// Planets that get a row in the vedha table, in this order. Rahu and Ketu get no row of
        /// their own, but GetTripataka still places them in Houses, so they can appear in another
        /// planet's vedha list.
        /// </summary>
        static readonly HoroCalc.PlanetEnu[] VedhaPlanets =
        {
            HoroCalc.PlanetEnu.Moon,
            HoroCalc.PlanetEnu.Sun,
            HoroCalc.PlanetEnu.Mercury,
            HoroCalc.PlanetEnu.Venus,
            HoroCalc.PlanetEnu.Saturn,
            HoroCalc.PlanetEnu.Mars,
            HoroCalc.PlanetEnu.Jupiter,
            HoroCalc.PlanetEnu.Uranus
        };

        [Inject]
        Encrypto Encrypter
        {
            get;
            set;
        }
        [Inject]
        Globals Global
        {
            get;
            set;
        }
        [Inject]
        NavManager Nav
        {
            get;
            set;
        }
        [Inject]
        Database Db
        {
            get;
            set;
        }
        [Inject]
        IJSRuntime JSRunTime
        {
            get;
            set;
        }
        [Inject]
        HttpClient HttpClient
        {
            get;
            set;
        }
        /// <summary>
        /// Used by OnParametersSet to leave the page when the chart cannot be built.
        /// </summary>
        [Inject]
        NavigationManager Navigation
        {
            get;
            set;
        }

        /// <summary>
        /// Planets held in each house index 0 to 11, with house 0 at the Sun's annual sign.
        /// Calculate resets every entry to an empty list before GetTripataka adds to it, so
        /// repeated parameter sets do not pile up planets.
        /// </summary>
        Dictionary<int,List<HoroCalc.PlanetEnu>> Houses=new();
        /// <summary>
        /// House index of each placed planet, written by GetTripataka and read by GetVedhas. A
        /// planet missing here makes GetVedhas throw KeyNotFoundException.
        /// </summary>
        Dictionary<HoroCalc.PlanetEnu, int> PlPosition=new();
        HoroCalc.BasicAstroFactors Varsha 
        {  
            get;
            set;
        }
        int _vYear = 0;
        /// <summary>
        /// Label text per house index, built by appending space-prefixed abbreviations with +=. C#
        /// concatenation treats the initial null as empty, so a house with no planet stays null.
        /// </summary>
        string[] TripatakaPls
        {
            get;
            set;
        }
        /// <summary>
        /// Sign number shown in each cell. Index 0 is the Sun's annual sign and each later index
        /// the next sign after it.
        /// </summary>
        int[] TripatakaNums
        {
            get;
            set;
        }
        protected override void OnParametersSet()
        {
            // Any exception from TestNull or from the calculation, including an out-of-range house
            // index, ends in a navigation to the welcome route without a full reload.
            try
            {
                TestNull();                
                Calculate();
            }
            catch
            {
                Navigation.NavigateTo("/welcome/index", false ,false);
            }
        }
        void Calculate()
        {
            Varsha = APer.Varshafala.BasicsVarsha;
            _vYear = APer.Varshafala.VarshaYear;

            // GetTripataka indexes Houses[0] to Houses[11] directly and would throw on a missing
            // key, so every house gets a fresh list first.
            for(int i=0;i<12; i++)
            {
                Houses[i] = new List<HoroCalc.PlanetEnu>();
            }
            GetTripataka();
        }
        void GetTripataka()
        {
            TripatakaPls = new string[12];
            TripatakaNums = new int[12];
            // The Sun's sign in the annual chart becomes house 0, and GetHouseIndex measures every
            // other planet from it.
            int firstSign=(int)Varsha.GetPlanetSign(HoroCalc.PlanetEnu.Sun);
            TripatakaNums[0] = firstSign;
            // Each later cell gets firstSign plus its index, passed through Functions.Expunger12
            // like every other sign sum in this class.
            TripatakaNums[1] = (int)Functions.Expunger12<int>(firstSign+1);
            TripatakaNums[2] = (int)Functions.Expunger12<int>(firstSign + 2);
            TripatakaNums[3] = (int)Functions.Expunger12<int>(firstSign + 3);
            TripatakaNums[4] = (int)Functions.Expunger12<int>(firstSign + 4);
            TripatakaNums[5] = (int)Functions.Expunger12<int>(firstSign + 5);
            TripatakaNums[6] = (int)Functions.Expunger12<int>(firstSign + 6);
            TripatakaNums[7] = (int)Functions.Expunger12<int>(firstSign + 7);
            TripatakaNums[8] = (int)Functions.Expunger12<int>(firstSign + 8);
            TripatakaNums[9] = (int)Functions.Expunger12<int>(firstSign + 9);
            TripatakaNums[10] = (int)Functions.Expunger12<int>(firstSign + 10);
            TripatakaNums[11] = (int)Functions.Expunger12<int>(firstSign + 11);
            // The Sun needs no step because it defines house 0.
            TripatakaPls[0] += " " + Gen("PLNTABB", (int)HoroCalc.PlanetEnu.Sun);
            Houses[0].Add(HoroCalc.PlanetEnu.Sun);
            PlPosition[HoroCalc.PlanetEnu.Sun] = 0;

            //GetMoon
            int moonSign = (int)Functions.Expunger<int>(_vYear%9,9);
            // The Moon moves from its natal sign by a step taken from the year modulo 9. The -1
            // means a step of 1 leaves it on the natal sign.
            int natalMoonSign = (int)APer.BaseAstro.Planets.Sign(HoroCalc.PlanetEnu.Moon);
            moonSign=(int)Functions.Expunger12<int>(moonSign+natalMoonSign -1);
            moonSign=GetHouseIndex(firstSign, moonSign);
            PlPosition[HoroCalc.PlanetEnu.Moon] = moonSign;
            TripatakaPls[moonSign] += " " + Gen("PLNTABB", "7");
            Houses[moonSign].Add(HoroCalc.PlanetEnu.Moon);

            //GetMercury
            int mercurySign = GetTripatakaPlSunAadi(HoroCalc.PlanetEnu.Mercury);
            // Each placement writes the label, PlPosition and Houses together, so the three stay
            // consistent for drawing and for GetVedhas.
            mercurySign = GetHouseIndex(firstSign, mercurySign);
            PlPosition[HoroCalc.PlanetEnu.Mercury] = mercurySign;
            TripatakaPls[mercurySign] += " " + Gen("PLNTABB", (int)HoroCalc.PlanetEnu.Mercury);
            Houses[mercurySign].Add(HoroCalc.PlanetEnu.Mercury);

            //GetVenus
            int venusSign = GetTripatakaPlSunAadi(HoroCalc.PlanetEnu.Venus);
            venusSign = GetHouseIndex(firstSign, venusSign);
            PlPosition[HoroCalc.PlanetEnu.Venus] = venusSign;
            TripatakaPls[venusSign] += " " + Gen("PLNTABB", (int)HoroCalc.PlanetEnu.Venus);
            Houses[venusSign].Add(HoroCalc.PlanetEnu.Venus);

            //GetJupiter
            int jupiterSign = GetTripatakaPlSunAadi(HoroCalc.PlanetEnu.Jupiter);
            jupiterSign = GetHouseIndex(firstSign, jupiterSign);
            PlPosition[HoroCalc.PlanetEnu.Jupiter] = jupiterSign;
            TripatakaPls[jupiterSign] += " " + Gen("PLNTABB", "5");
            Houses[jupiterSign].Add(HoroCalc.PlanetEnu.Jupiter);

            //GetSaturn
            int saturnSign = GetTripatakaPlSunAadi(HoroCalc.PlanetEnu.Saturn);
            saturnSign = GetHouseIndex(firstSign, saturnSign);
            PlPosition[HoroCalc.PlanetEnu.Saturn] = saturnSign;
            TripatakaPls[saturnSign] += " " + Gen("PLNTABB", (int)HoroCalc.PlanetEnu.Saturn);
            Houses[saturnSign].Add(HoroCalc.PlanetEnu.Saturn);

            //GetUran
            int uranSign = GetTripatakaPlSunAadi(HoroCalc.PlanetEnu.Uranus);
            uranSign = GetHouseIndex(firstSign, uranSign);
            PlPosition[HoroCalc.PlanetEnu.Uranus] = uranSign;
            TripatakaPls[uranSign] += " " + Gen("PLNTABB", (int)HoroCalc.PlanetEnu.Uranus);
            Houses[uranSign].Add(HoroCalc.PlanetEnu.Uranus);

            //GetMars
            int marsSign = GetTripatakaPlMars();
            // Mars uses the six-year step of GetTripatakaPlMars instead of the four-year step used
            // for Mercury through Uranus.
            marsSign = GetHouseIndex(firstSign, marsSign);
            PlPosition[HoroCalc.PlanetEnu.Mars] = marsSign;
            TripatakaPls[marsSign] += " " + Gen("PLNTABB", "4");
            Houses[marsSign].Add(HoroCalc.PlanetEnu.Mars);

            //GetRahu
            int RahuSign = GetTripatakaPlRahuKetu(HoroCalc.PlanetEnu.Rahu);
            // Rahu and Ketu use GetTripatakaPlRahuKetu, which subtracts the natal sign from the
            // step instead of adding it.
            RahuSign = GetHouseIndex(firstSign, RahuSign);
            PlPosition[HoroCalc.PlanetEnu.Rahu] = RahuSign;
            TripatakaPls[RahuSign] += " " + Gen("PLNTABB", "8");
            Houses[RahuSign].Add(HoroCalc.PlanetEnu.Rahu);

            //GetKetu
            int KetuSign = GetTripatakaPlRahuKetu(HoroCalc.PlanetEnu.Ketu);
            KetuSign = GetHouseIndex(firstSign, KetuSign);
            PlPosition[HoroCalc.PlanetEnu.Ketu] = KetuSign;
            TripatakaPls[KetuSign] += " " + Gen("PLNTABB", "9");
            Houses[KetuSign].Add(HoroCalc.PlanetEnu.Ketu);
        }
        /// <summary>
        /// Counts houses from ascSign to plSign, adding 12 when plSign comes earlier. For example,
        /// ascSign 10 and plSign 3 give an offset of -7, which becomes 5, the sixth house. The
        /// result lands in 0 to 11 only when both signs lie within the same twelve-value range.
        /// </summary>
        int GetHouseIndex(int ascSign,int plSign)
        {
            int offset=plSign - ascSign;
            if (offset < 0)
                return offset+12;
             
            return offset  ;
        }
        /// <summary>
        /// Step for Mercury, Venus, Jupiter, Saturn and Uranus: the year modulo 4, passed through
        /// Functions.Expunger, is added to the natal sign minus one. With a step of 2 and natal
        /// sign 5, the sum 6 goes to Functions.Expunger12.
        /// </summary>
        private int GetTripatakaPlSunAadi(HoroCalc.PlanetEnu pl)
        {
            int cycleStep = (int)Functions.Expunger<int>(_vYear % 4, 4);
            int plSign = (int)APer.BaseAstro.Planets.Sign(pl);
            return (int)Functions.Expunger12<int>(cycleStep + plSign - 1);
        }
        /// <summary>
        /// Same as GetTripatakaPlSunAadi, but with the year modulo 6 and only for Mars.
        /// </summary>
        private int GetTripatakaPlMars()
        {
            int cycleStep = (int)Functions.Expunger<int>(_vYear % 6, 6);
            int plSign = (int)APer.BaseAstro.Planets.Sign(HoroCalc.PlanetEnu.Mars);
            return (int)Functions.Expunger12<int>(cycleStep + plSign - 1);
        }
        /// <summary>
        /// The sum handed to Functions.Expunger12 can be zero or negative here. For example, a step
        /// of 2 and natal sign 5 give -2.
        /// </summary>
        private int GetTripatakaPlRahuKetu(HoroCalc.PlanetEnu pl)
        {
            int cycleStep = (int)Functions.Expunger<int>(_vYear % 6, 6);
            int plSign = (int)APer.BaseAstro.Planets.Sign(pl);
            return (int)Functions.Expunger12<int>(cycleStep - plSign + 1);
        }


        /// <summary>
        /// Collects the planets in three houses chosen by this planet's house and returns their
        /// abbreviations separated by spaces, or an empty string when there are none. Houses 1, 4,
        /// 7 and 10 look 3, 6 and 9 houses ahead. Houses 2, 5, 8 and 11 look 1, 4 and 7 ahead. The
        /// rest look 5, 8 and 11 ahead. From house 2, for example, the sums are 3, 6 and 9.
        /// </summary>
        private string GetVedhas(HoroCalc.PlanetEnu pl)
        {
            // PlPosition stores a 0-based index, so +1 gives the 1-based house used by the switch
            // and offsets. The -1 after each Functions.Expunger12 turns the result back into a
            // Houses key.
            int position = PlPosition[pl]+1;
            List<HoroCalc.PlanetEnu>vedhas= new List<HoroCalc.PlanetEnu>();
            switch  (position)
            {
                case 1:
                case 4:
                case 7:
                case 10:
                    int house2 = (int)Functions.Expunger12<int>(position + 3)-1;
                    int house3=(int)Functions.Expunger12<int>(position + 6) - 1;
                    int house4 = (int)Functions.Expunger12<int>(position + 9) - 1;
                     vedhas.AddRange(Houses[house2]);
                     vedhas.AddRange(Houses[house3]);
                     vedhas.AddRange(Houses[house4]);
                    break;
                case 2:
                case 5:
                case 8:
                case 11:
                     house2 = (int)Functions.Expunger12<int>(position + 1) - 1;
                     house3 = (int)Functions.Expunger12<int>(position + 4) - 1;
                     house4 = (int)Functions.Expunger12<int>(position + 7) - 1;
                    vedhas.AddRange(Houses[house2]);
                    vedhas.AddRange(Houses[house3]);
                    vedhas.AddRange(Houses[house4]);
                    break;
                default:
                     house2 = (int)Functions.Expunger12<int>(position + 5) - 1;
                     house3 = (int)Functions.Expunger12<int>(position + 8) - 1;
                     house4 = (int)Functions.Expunger12<int>(position + 11) - 1;
                    vedhas.AddRange(Houses[house2]);
                    vedhas.AddRange(Houses[house3]);
                    vedhas.AddRange(Houses[house4]);
                    break;
            }
            var vedhaValue = "";
            // If the planet itself is among the collected planets, the result stays empty.
            // Otherwise every collected planet other than itself is listed.
            if (!vedhas.Contains(pl))
            {
                foreach(var vedha in vedhas)
                {
                    if(vedha!=pl)
                    {
                        vedhaValue += " " + Gen("PLNTABB", (int)vedha);
                    }
                }
            }
            // Trim removes the leading space left by the first appended abbreviation.
            return vedhaValue.Trim();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<KundaliSuperApp.Views.Components.NavBar>(0);
            builder.AddComponentParameter(1, "Section", NavManager.Sections.VarshaHoro);
            builder.AddComponentParameter(2, "Topic", "varsha.tripataka");
            builder.CloseComponent();

            // Navigation away may be pending, so only the nav bar is drawn until the chart exists.
            if (TripatakaPls == null)
                return;

            // Sequence numbers are fixed literals, and those inside the loops repeat on each
            // iteration, which Blazor's diffing accepts for loop bodies.
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "con-detail-container mx-0 px-2");

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "con-detail-img-con text-center my-3");
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "container");
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "row justify-content-center");
            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "col-10");
            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "position-relative tri-pataki-chakra-sec p-4");
            builder.AddMarkupContent(15, "<img src=\"img/tri-pataki-img1.png\" class alt=\"image\">");
            // Each house adds two children to the chakra container: its planet label and its sign
            // number, with class numbers running from 1 to 12.
            foreach (var house in ChartCellOrder)
            {
                builder.OpenElement(16, "div");
                builder.AddAttribute(17, "class", "tc-o-" + (house + 1));
                builder.AddContent(18, TripatakaPls[house]);
                builder.CloseElement();
                builder.OpenElement(19, "div");
                builder.AddAttribute(20, "class", "tc-n-" + (house + 1));
                builder.AddContent(21, TripatakaNums[house]);
                builder.CloseElement();
            }
            // These five closes end the chakra, column, row, container and image-section divs, in
            // reverse order of opening.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // The vedha table has a header row spanning both columns, then one row per
            // VedhaPlanets entry. Each row pairs the localized planet name with the result of
            // GetVedhas, which depends on the Houses and PlPosition filled by GetTripataka.
            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "con-detail-bottom-table px-2 mt-4");
            builder.OpenElement(24, "table");
            builder.AddAttribute(25, "class", "table table-center mt-2 planet-table");
            builder.AddAttribute(26, "id", "accordionPlanets");
            builder.OpenElement(27, "tr");
            builder.AddAttribute(28, "class", "panchang-detail-sec");
            builder.OpenElement(29, "td");
            builder.AddAttribute(30, "colspan", "2");
            builder.AddAttribute(31, "class", "text-center");
            builder.AddContent(32, Gen("TriVedHead"));
            builder.CloseElement();
            builder.CloseElement();
            foreach (var planet in VedhaPlanets)
            {
                builder.OpenElement(33, "tr");
                builder.OpenElement(34, "td");
                builder.AddAttribute(35, "class", "head-row text-dark");
                builder.AddContent(36, Gen("Planets", ((int)planet).ToString()));
                builder.CloseElement();
                builder.OpenElement(37, "td");
                builder.AddContent(38, GetVedhas(planet));
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();

            // Heading and body text for the closing note both come from Gen lookups.
            builder.OpenElement(39, "div");
            builder.AddAttribute(40, "class", "top-heading px-1 mt-3");
            builder.OpenElement(41, "h6");
            builder.OpenElement(42, "strong");
            builder.AddContent(43, Gen("TriSigHead"));
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(44, "p");
            builder.AddContent(45, Gen("TriSigText"));
            builder.CloseElement();
            builder.CloseElement();

            // Closes the outer container div opened right after the nav bar.
            builder.CloseElement();
        }
    }
}
