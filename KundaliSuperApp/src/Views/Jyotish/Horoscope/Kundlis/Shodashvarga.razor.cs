/*
 * Shows one divisional chart at a time, chosen from sixteen vargas in a drop-down. The Varga
 * setter is the single entry point: setting it to a known option string calls CreateKundli, which
 * rebuilds HousePlanets, SignPlanets, LagnaNum and KundliName from the loaded person's chart. Both
 * OnParametersSet and the select's change binding go through that setter, and BuildRenderTree then
 * hands the rebuilt dictionaries and lagna number to the Kundli component. Adding a varga means
 * adding it to VargaOptions, to the setter's switch and to the topic switch in CreateKundli, since
 * each maps by its own strings.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using HoroCalc202x2;
using KundaliSuperApp.Classes;
using KundaliSuperApp.Models;
using KundaliSuperApp.Views.Components;
using KundaliSuperApp.Views.Controls;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace KundaliSuperApp.Views.Jyotish.Horoscope.Kundlis
{
    [Route("/horoscope/shodashvarga")]
    public class Shodashvarga : BaseComponent
    {
        [Inject]
        private Encrypto Encrypter { get; set; }

        [Inject]
        private Globals Global { get; set; }

        [Inject]
        private NavManager Nav { get; set; }

        [Inject]
        private Database Db { get; set; }

        [Inject]
        private IJSRuntime JSRunTime { get; set; }

        [Inject]
        private HttpClient HttpClient { get; set; }

        [Inject]
        private NavigationManager Navigation { get; set; }

        /// <summary>
        /// Holds the option value and localization topic for each drop-down entry, in display
        /// order. The value strings must match the cases of the Varga setter, or choosing that
        /// entry will not rebuild the chart.
        /// </summary>
        private static readonly (string Value, string Topic)[] VargaOptions =
        {
            ("hora", "horoscope.horaKundli"),
            ("drekkana", "horoscope.drekkanaKundli"),
            ("chathurthamsha", "horoscope.chaturthamshaKundli"),
            ("saptamamsha", "horoscope.saptamamshaKundli"),
            ("navamamsha", "horoscope.navamamshaKundli"),
            ("dashamamsha", "horoscope.dashamamshaKundli"),
            ("dwadashamamsha", "horoscope.dwadashamamshaKundli"),
            ("shodashamsha", "horoscope.shodashamshaKundli"),
            ("vimshamsha", "horoscope.vimshamshaKundli"),
            ("chaturVimshamsha", "horoscope.chaturVimshamshaKundli"),
            ("saptaVimshamsha", "horoscope.saptaVimshamshaKundli"),
            ("trimshamsha", "horoscope.trimshamshaKundli"),
            ("khavedamsha", "horoscope.khavedamshaKundli"),
            ("akshavedamsha", "horoscope.akshavedamshaKundli"),
            ("shashtiamsha", "horoscope.shashtiamshaKundli"),
            ("ekadashamsha", "horoscope.ekadashamshaKundli"),
        };

        /// <summary>
        /// Last option string assigned through Varga; it stays null until OnParametersSet first
        /// runs.
        /// </summary>
        private string _varga;

        public string Varga
        {
            get
            {
                return _varga;
            }
            set
            {
                // A string that matches no case leaves the chart data from the previous varga
                // untouched, yet it is still stored as the current selection below.
                switch (value)
                {
                    case "hora": CreateKundli(HoroCalc.KundliVargas.Hora); break;
                    case "drekkana": CreateKundli(HoroCalc.KundliVargas.Drekkana); break;
                    case "chathurthamsha": CreateKundli(HoroCalc.KundliVargas.Chaturthamsha); break;
                    case "saptamamsha": CreateKundli(HoroCalc.KundliVargas.Saptamsha); break;
                    case "navamamsha": CreateKundli(HoroCalc.KundliVargas.Navamsha); break;
                    case "dashamamsha": CreateKundli(HoroCalc.KundliVargas.Dashamamsha); break;
                    case "dwadashamamsha": CreateKundli(HoroCalc.KundliVargas.DwaDashamamsha); break;
                    case "shodashamsha": CreateKundli(HoroCalc.KundliVargas.Shodashmasha); break;
                    case "vimshamsha": CreateKundli(HoroCalc.KundliVargas.Vimshamsha); break;
                    case "chaturVimshamsha": CreateKundli(HoroCalc.KundliVargas.Chaturvimshamsha); break;
                    case "saptaVimshamsha": CreateKundli(HoroCalc.KundliVargas.Saptvimshamsha); break;
                    case "trimshamsha": CreateKundli(HoroCalc.KundliVargas.Trimshamsha); break;
                    case "khavedamsha": CreateKundli(HoroCalc.KundliVargas.Khavedamsha); break;
                    case "akshavedamsha": CreateKundli(HoroCalc.KundliVargas.Akshavedamsha); break;
                    case "shashtiamsha": CreateKundli(HoroCalc.KundliVargas.Shashtiamsha); break;
                    case "ekadashamsha": CreateKundli(HoroCalc.KundliVargas.Ekadashamsha); break;
                }
                // Stored after the chart is rebuilt, so a rebuild that throws leaves the previous
                // selection in place.
                _varga = value;
            }
        }

        /// <summary>
        /// Localized title of the varga last built, set at the end of CreateKundli.
        /// </summary>
        public string KundliName { get; set; }

        /// <summary>
        /// CreateKundli replaces this dictionary wholesale rather than clearing it, so the Kundli
        /// component receives a new dictionary object for each varga.
        /// </summary>
        public Dictionary<HoroCalc.House, List<HoroCalc.PlanetEnu>> HousePlanets = new Dictionary<HoroCalc.House, List<HoroCalc.PlanetEnu>>();
        public Dictionary<HoroCalc.Sign, List<HoroCalc.PlanetEnu>> SignPlanets = new Dictionary<HoroCalc.Sign, List<HoroCalc.PlanetEnu>>();

        /// <summary>
        /// Sign number of the ascendant in the current varga, as the integer value of the Sign
        /// enum. It is 1 until the first chart is built.
        /// </summary>
        public int LagnaNum { get; set; } = 1;

        /// <summary>
        /// Runs on every parameter set and rebuilds the chart of the chosen varga, Hora until one
        /// is chosen. Any exception, including one from TestNull, leaves the page for the welcome
        /// route.
        /// </summary>
        protected override void OnParametersSet()
        {
            try
            {
                TestNull();
                // Reassigning the current selection, or Hora the first time, reruns the setter.
                // This recomputes the chart from the current person on every parameter set.
                Varga = _varga ?? "hora";
            }
            catch
            {
                Navigation.NavigateTo("/welcome/index");
            }
        }

        /// <summary>
        /// Fills fresh house and sign dictionaries with empty lists for all twelve keys first. The
        /// later indexing by house or sign then never misses a key, and empty houses still reach
        /// the chart as empty lists. It then places every point from Ascendant to Ketu, in enum
        /// order, at its house and sign in the given varga, so the ascendant itself appears in the
        /// chart data.
        /// </summary>
        public void CreateKundli(HoroCalc.KundliVargas varga)
        {
            HousePlanets = new Dictionary<HoroCalc.House, List<HoroCalc.PlanetEnu>>();
            for (HoroCalc.House ho = HoroCalc.House.First; ho <= HoroCalc.House.Twelfth; ho++)
            {
                HousePlanets.Add(ho, new List<HoroCalc.PlanetEnu>());
            }

            SignPlanets = new Dictionary<HoroCalc.Sign, List<HoroCalc.PlanetEnu>>();
            for (HoroCalc.Sign sign = HoroCalc.Sign.Aries; sign <= HoroCalc.Sign.Pisces; sign++)
            {
                SignPlanets.Add(sign, new List<HoroCalc.PlanetEnu>());
            }

            // The lagna number is the sign the ascendant falls in for this varga, converted from
            // the Sign enum to its integer value.
            LagnaNum = Convert.ToInt32(APer.Planets.ShodashVargaSign(varga, HoroCalc.PlanetEnu.Ascendant));
            for (HoroCalc.PlanetEnu pl = HoroCalc.PlanetEnu.Ascendant; pl <= HoroCalc.PlanetEnu.Ketu; pl++)
            {
                HoroCalc.House house = APer.Planets.ShodashVargaHouse(varga, pl);
                HoroCalc.Sign sign = APer.Planets.ShodashVargaSign(varga, pl);

                // Each point goes into exactly one house list and one sign list; two points
                // sharing a house simply share that list.
                HousePlanets[house].Add(pl);
                SignPlanets[sign].Add(pl);
            }

            // These topic keys match those in VargaOptions, so the title equals the drop-down
            // label. A varga with no case keeps the empty topic.
            string topic = "";
            switch(varga)
            {
                case HoroCalc.KundliVargas.Akshavedamsha: topic = "horoscope.akshavedamshaKundli"; break;
                case HoroCalc.KundliVargas.Chaturthamsha: topic = "horoscope.chaturthamshaKundli"; break;
                case HoroCalc.KundliVargas.Chaturvimshamsha: topic = "horoscope.chaturVimshamshaKundli"; break;
                case HoroCalc.KundliVargas.Dashamamsha: topic = "horoscope.dashamamshaKundli"; break;
                case HoroCalc.KundliVargas.DwaDashamamsha: topic = "horoscope.dwadashamamshaKundli"; break;
                case HoroCalc.KundliVargas.Ekadashamsha: topic = "horoscope.ekadashamshaKundli"; break;
                case HoroCalc.KundliVargas.Hora: topic = "horoscope.horaKundli"; break;
                case HoroCalc.KundliVargas.Drekkana: topic = "horoscope.drekkanaKundli"; break;
                case HoroCalc.KundliVargas.Khavedamsha: topic = "horoscope.khavedamshaKundli"; break;
                case HoroCalc.KundliVargas.Navamsha: topic = "horoscope.navamamshaKundli"; break;
                case HoroCalc.KundliVargas.Saptamsha: topic = "horoscope.saptamamshaKundli"; break;
                case HoroCalc.KundliVargas.Saptvimshamsha: topic = "horoscope.saptaVimshamshaKundli"; break;
                case HoroCalc.KundliVargas.Shashtiamsha: topic = "horoscope.shashtiamshaKundli"; break;
                case HoroCalc.KundliVargas.Shodashmasha: topic = "horoscope.shodashamshaKundli"; break;
                case HoroCalc.KundliVargas.Trimshamsha: topic = "horoscope.trimshamshaKundli"; break;
                case HoroCalc.KundliVargas.Vimshamsha: topic = "horoscope.vimshamshaKundli"; break;
            }
            KundliName = Gen("topics",topic);
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<NavBar>(0);
            builder.AddComponentParameter(1, "Section", NavManager.Sections.Horoscope);
            builder.AddComponentParameter(2, "Topic", "horoscope.sodashvarga");
            builder.CloseComponent();

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "con-detail-container mx-0");

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "top-heading px-1 mt-2 text-center");
            builder.OpenElement(7, "h6");
            builder.OpenElement(8, "strong");
            builder.AddContent(9, Gen("chooseShodash"));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "mt-2");
            builder.OpenElement(12, "select");
            builder.AddAttribute(13, "style", "width:80%;margin:auto;");
            builder.AddAttribute(14, "class", "form-control form-select");
            builder.AddAttribute(15, "size", "1");
            builder.AddAttribute(16, "name", "selShodashVarga");
            builder.AddAttribute(17, "value", BindConverter.FormatValue(Varga));
            builder.AddAttribute(18, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => Varga = value, Varga));
            builder.SetUpdatesAttributeName("value");
            for (int i = 0; i < VargaOptions.Length; i++)
            {
                builder.OpenElement(19, "option");
                builder.AddAttribute(20, "value", VargaOptions[i].Value);
                // Only the first entry, Hora, carries the selected attribute, matching the default
                // that OnParametersSet applies.
                if (i == 0)
                {
                    builder.AddAttribute(21, "selected");
                }
                builder.AddContent(22, Gen("topics", VargaOptions[i].Topic));
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(23, "div");
            builder.AddAttribute(24, "class", "con-detail-img-con text-center my-3");
            // Drawing is left to the Kundli component. It gets the lists built by CreateKundli,
            // the lagna number, the chart style held in Globals, fixed font sizes and a 380 by 500
            // size.
            builder.OpenComponent<Kundli>(25);
            builder.AddComponentParameter(26, "LagnaNum", LagnaNum);
            builder.AddComponentParameter(27, "KundaliStyle", Global.KundaliStyle);
            builder.AddComponentParameter(28, "HousePlanets", HousePlanets);
            builder.AddComponentParameter(29, "SignPlanets", SignPlanets);
            builder.AddComponentParameter(30, "FontsizeNum", 18);
            builder.AddComponentParameter(31, "FontsizePlanets", 16);
            builder.AddComponentParameter(32, "Width", 380);
            builder.AddComponentParameter(33, "Height", 500);
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenComponent<Note>(34);
            builder.CloseComponent();

            builder.CloseElement();
        }
    }
}
