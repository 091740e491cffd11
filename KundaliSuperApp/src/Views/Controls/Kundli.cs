/*
 * Draws a horoscope chart as a sized div whose background image depends on the chosen style,
 * overlaid with twelve house-number labels and twelve house boxes that list planet abbreviations.
 * On each parameter update, OnParametersSet writes the container style and runs one of three
 * position tables, which fill the static fields of the nested CSS class. BuildRenderTree then
 * reads those fields, so it depends on that step having run first. North charts take planets per
 * house from HousePlanets, while South and East charts take them per sign from SignPlanets.
 * Because CSS is static, its values are shared by every Kundli instance.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using HoroCalc202x2;
using KundaliSuperApp.Classes;
using KundaliSuperApp.Models;
using KundaliSuperApp.Views.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace KundaliSuperApp.Views.Controls
{
    public class Kundli : BaseComponent
    {
        /// <summary>
        /// Added to each rendered element as a valueless attribute, so that scoped style rules
        /// carrying the same identifier apply to these elements.
        /// </summary>
        const string ScopeId = "b-dyu8qld4dz";

        /// <summary>
        /// Backing field for AscendantNum; it starts at 1, which is inside the range the setter
        /// accepts.
        /// </summary>
        int _ascNum = 1;
        KundaliStyles _kundaliStyle = KundaliStyles.North;

        [Inject] private Encrypto Encrypter { get; set; }
        [Inject] private Globals Global { get; set; }
        [Inject] private NavManager Nav { get; set; }
        [Inject] private Database Db { get; set; }
        [Inject] private IJSRuntime JSRunTime { get; set; }
        [Inject] private HttpClient HttpClient { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }

        [Parameter] public int Height{get;set;} = 100;
        [Parameter] public int Width{get;set;} = 100;
        [Parameter] public int FontsizeNum{get;set;} = 16;
        [Parameter] public int FontsizePlanets{get;set;} = 16;
        /// <summary>
        /// First house number shown. South and East layouts overwrite it with 1 in OnParametersSet,
        /// so a passed value only takes effect for North.
        /// </summary>
        [Parameter] public int LagnaNum{get;set;} = 1;
        /// <summary>
        /// Not a component parameter. The setter accepts only 1 to 12 inclusive, so 0, 13 or a
        /// negative number throws and leaves the previous value in place.
        /// </summary>
        public int AscendantNum{
            get
            {
                return _ascNum;
            }
            set
            {
                if(value > 0 && value <= 12)
                {
                    _ascNum = value;
                }
                else{
                    
                    throw new ArgumentOutOfRangeException("AscendantNum");
                }
            }
        }
        
        [Parameter] public KundaliStyles KundaliStyle
        {
            get{
                return _kundaliStyle;
            }
            set{
                _kundaliStyle = value;
            }
        }
        protected ElementReference KundliComponent { get; set; }
        /// <summary>
        /// Used only by the North layout, keyed by house. A null map or a missing house renders an
        /// empty box.
        /// </summary>
        [Parameter] public Dictionary<HoroCalc.House, List<HoroCalc.PlanetEnu>> HousePlanets { get; set; }
        /// <summary>
        /// Used by the South and East layouts, keyed by sign, with the same empty-box fallback as
        /// HousePlanets.
        /// </summary>
        [Parameter] public Dictionary<HoroCalc.Sign, List<HoroCalc.PlanetEnu>> SignPlanets { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            // CSS.KundliDiv must already hold width, height and background, which OnParametersSet
            // sets before any render.
            builder.AddAttribute(1, "style", CSS.KundliDiv);
            builder.AddAttribute(2, "class", "kundliDiv");
            builder.AddAttribute(3, ScopeId);
            // Captures the outer div so other code can target this element later, for example
            // through JS interop.
            builder.AddElementReferenceCapture(4, value => KundliComponent = value);

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "style", CSS.HsNum1);
            builder.AddAttribute(7, ScopeId);
            // The first label shows LagnaNum unchanged, and the loop below derives the other
            // eleven labels from it.
            builder.AddContent(8, LagnaNum);
            builder.CloseElement();

            string[] numStyles =
            {
                CSS.HsNum2, CSS.HsNum3, CSS.HsNum4, CSS.HsNum5, CSS.HsNum6, CSS.HsNum7,
                CSS.HsNum8, CSS.HsNum9, CSS.HsNum10, CSS.HsNum11, CSS.HsNum12
            };
            // Label i+2 gets Expunger12(LagnaNum + i + 1). For example, with LagnaNum 1 the labels
            // after the first receive Expunger12(2) through Expunger12(12). Sequence numbers 9 to
            // 12 repeat on every pass because they mark a source position, not an instance.
            for (int i = 0; i < numStyles.Length; i++)
            {
                builder.OpenElement(9, "div");
                builder.AddAttribute(10, "style", numStyles[i]);
                builder.AddAttribute(11, ScopeId);
                builder.AddContent(12, HoroCalc202x2.Functions.Expunger12(LagnaNum + i + 1));
                builder.CloseElement();
            }

            string[] houseStyles =
            {
                CSS.Hs1, CSS.Hs2, CSS.Hs3, CSS.Hs4, CSS.Hs5, CSS.Hs6,
                CSS.Hs7, CSS.Hs8, CSS.Hs9, CSS.Hs10, CSS.Hs11, CSS.Hs12
            };
            // This array must stay in the same order as houseStyles, because index i pairs house
            // i+1 with style Hs{i+1}.
            HoroCalc.House[] houses =
            {
                HoroCalc.House.First, HoroCalc.House.Second, HoroCalc.House.Third, HoroCalc.House.Fourth,
                HoroCalc.House.Fifth, HoroCalc.House.Sixth, HoroCalc.House.Seventh, HoroCalc.House.Eighth,
                HoroCalc.House.Ninth, HoroCalc.House.Tenth, HoroCalc.House.Eleventh, HoroCalc.House.Twelfth
            };
            for (int i = 0; i < houses.Length; i++)
            {
                builder.OpenElement(13, "div");
                builder.AddAttribute(14, "class", "house");
                builder.AddAttribute(15, "style", houseStyles[i]);
                builder.AddAttribute(16, ScopeId);
                // The box text comes from GetPlanets, which picks the house-keyed or sign-keyed
                // map according to KundaliStyle.
                builder.AddContent(17, GetPlanets(houses[i]));
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        protected override void OnParametersSet()
        {
            // Example: Width 100, Height 100 and North produce
            // "width:100px;height:100px;background-image:url('/appimages/north.png')". The image
            // file name is the enum name in lower case.
            CSS.KundliDiv = $"width:{Width}px;height:{Height}px;background-image:url('/appimages/{KundaliStyle.ToString().ToLower()}.png')";
            if(KundaliStyle == KundaliStyles.North)
            {
                SetNorthKundli();
            }
            else if(KundaliStyle == KundaliStyles.South)
            {
                // South and East charts always start their labels at 1, whatever LagnaNum was
                // passed.
                LagnaNum = 1;
                SetSouthKundli();
            }
            else
            {
                LagnaNum = 1;
                SetEastKundli();
            }

        }

        /// <summary>
        /// Positions for the North layout. HsNum entries hold only top and left, while Hs entries
        /// also hold width and height as percentages of the container.
        /// </summary>
        void SetNorthKundli()
        {
            CSS.HsNum1 = "top:10%;left:49%;";
            CSS.HsNum2 = "top:18%;left:25%;";
            CSS.HsNum3 = "top:24%;left:17%;";
            CSS.HsNum4 = "top:48%;left:12%;";
            CSS.HsNum5 = "top:70%;left:17%;";
            CSS.HsNum6 = "top:75%;left:24%;";
            CSS.HsNum7 = "top:85%;left:49%;";

            CSS.HsNum8 = "top:75%;left:72%;";
            CSS.HsNum9 = "top:70%;left:79%;";
            CSS.HsNum10 = "top:48%;left:87%;";
            CSS.HsNum11 = "top:24%;left:79%;";
            CSS.HsNum12 = "top:18%;left:72%;";
            
            CSS.Hs1 = "top:20%;left:38%;width:25%;height:16%";
            CSS.Hs2 = "top:6%;left:14%;width:27%;height:10%";
            CSS.Hs3 = "top:19%;left:5%;width:12%;height:18%";
            CSS.Hs4 = "top:43%;left:16%;width:24%;height:15%;";
            CSS.Hs5 = "top:63%;left:5%;width:12%;height:18%";
            CSS.Hs6 = "top:83%;left:15%;width:24%;height:10%";
            CSS.Hs7 = "top:63%;left:38%;width:25%;height:16%;";
            CSS.Hs8 = "top:83%;left:61%;width:24%;height:10%";
            CSS.Hs9 = "top:63%;left:84%;width:12%;height:18%";
            CSS.Hs10 = "top:43%;left:61%;width:25%;height:16%;";
            CSS.Hs11 = "top:19%;left:84%;width:12%;height:18%";
            CSS.Hs12 = "top:6%;left:57%;width:27%;height:10%";
        }
        
        /// <summary>
        /// Positions for the South layout. Every house box is 20% wide with no height set, and the
        /// labels run clockwise from the top row.
        /// </summary>
        void SetSouthKundli()
        {
            CSS.HsNum1 = "top:3%;left:30%;";
            CSS.HsNum2 = "top:3%;left:52%;";
            CSS.HsNum3 = "top:3%;left:75%;";
            CSS.HsNum4 = "top:28%;left:75%;";
            CSS.HsNum5 = "top:50%;left:75%;";
            CSS.HsNum6 = "top:74%;left:75%;";
            CSS.HsNum7 = "top:74%;left:52%;";

            CSS.HsNum8 = "top:74%;left:30%;";
            CSS.HsNum9 = "top:74%;left:7%;";
            CSS.HsNum10 = "top:50%;left:7%;";
            CSS.HsNum11 = "top:28%;left:7%;";
            CSS.HsNum12 = "top:3%;left:7%;";

            CSS.Hs1 = "top:8%;left:29%;width:20%";
            CSS.Hs2 = "top:8%;left:51%;width:20%";
            CSS.Hs3 = "top:8%;left:73%;width:20%";
            CSS.Hs4 = "top:32%;left:74%;width:20%";
            CSS.Hs5 = "top:54%;left:74%;width:20%";
            CSS.Hs6 = "top:79%;left:74%;width:20%";
            CSS.Hs7 = "top:79%;left:51%;width:20%";
            CSS.Hs8 = "top:79%;left:29%;width:20%";
            CSS.Hs9 = "top:79%;left:7%;width:20%";
            CSS.Hs10 = "top:54%;left:7%;width:20%";
            CSS.Hs11 = "top:32%;left:7%;width:20%";
            CSS.Hs12 = "top:8%;left:7%;width:20%";
        }
        
        /// <summary>
        /// Positions for the East layout. The first and seventh boxes are the widest at 34%, and
        /// the others range from 12% to 22%.
        /// </summary>
        void SetEastKundli()
        {
            CSS.HsNum1 = "top:3%;left:30%;";
            CSS.HsNum2 = "top:20%;left:24%;";
            CSS.HsNum3 = "top:28%;left:21%;";
            CSS.HsNum4 = "top:35%;left:21%;";
            CSS.HsNum5 = "top:67%;left:21%;";
            CSS.HsNum6 = "top:74%;left:24%;";
            CSS.HsNum7 = "top:67%;left:30%;";

            CSS.HsNum8 = "top:74%;left:68%;";
            CSS.HsNum9 = "top:67%;left:72%;";
            CSS.HsNum10 = "top:35%;left:69%;";
            CSS.HsNum11 = "top:28%;left:72%;";
            CSS.HsNum12 = "top:20%;left:69%;";

            CSS.Hs1 = "top:8%;left:31%;width:34%";
            CSS.Hs2 = "top:3%;left:14%;width:14%;";
            CSS.Hs3 = "top:15%;left:4%;width:14%;";
            CSS.Hs4 = "top:39%;left:6%;width:22%";
            CSS.Hs5 = "top:69%;left:4%;width:15%;";
            CSS.Hs6 = "top:84%;left:15%;width:12%;";
            CSS.Hs7 = "top:72%;left:31%;width:34%";
            CSS.Hs8 = "top:84%;left:68%;width:12%;";
            CSS.Hs9 = "top:69%;left:79%;width:15%;";
            CSS.Hs10 = "top:39%;left:70%;width:22%";
            CSS.Hs11 = "top:15%;left:79%;width:14%;";
            CSS.Hs12 = "top:3%;left:68%;width:14%;";
        }

        /// <summary>
        /// Only North is keyed by house; South and East both go through the sign-keyed lookup.
        /// </summary>
        public string GetPlanets(HoroCalc.House hs)
        {
            if(KundaliStyle == KundaliStyles.North)
            {
                return GetNorthPlanets(hs);
            }else{
                return GetEastSouthPlanets(hs);
            }
        }
        public string GetEastSouthPlanets(HoroCalc.House hs)
        {
            // The house is converted to a sign by its underlying integer, so house N reads the
            // sign whose enum value equals N, and the two enums' numbering must line up for this
            // to work.
            HoroCalc.Sign sign = (HoroCalc.Sign)hs;
            if(SignPlanets != null && SignPlanets.ContainsKey(sign))
            {
                List<HoroCalc.PlanetEnu> planets = SignPlanets[sign];
                string planetAbb = "";
                foreach(var pl in planets)
                {
                    // Each planet contributes the text Gen returns for key "PLNTABB" and the
                    // planet's integer value, followed by one space. Two planets therefore yield
                    // "X Y " with a trailing space.
                    planetAbb += Gen("PLNTABB",(int)pl) + " ";
                }
                // A sign present in the map with an empty list also returns "", the same as a
                // missing sign.
                return planetAbb;
            }
            else
            {
                return "";
            }
        }
        public string GetNorthPlanets(HoroCalc.House hs)
        {
            // Same output format as GetEastSouthPlanets, but the map is looked up directly by
            // house with no conversion.
            if(HousePlanets != null && HousePlanets.ContainsKey(hs))
            {
                List<HoroCalc.PlanetEnu> planets = HousePlanets[hs];
                string planetAbb = "";
                foreach(var pl in planets)
                {
                    planetAbb += Gen("PLNTABB",(int)pl) + " ";
                }
                return planetAbb;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Style strings written by OnParametersSet and read during rendering. Since the fields are
        /// static, a later OnParametersSet in any Kundli overwrites what every other instance will
        /// render next.
        /// </summary>
        public static class CSS{
            public static string KundliDiv;
            public static string HsNum1;
            public static string HsNum2;
            public static string HsNum3;
            public static string HsNum4;
            public static string HsNum5;
            public static string HsNum6;
            public static string HsNum7;
            public static string HsNum8;
            public static string HsNum9;
            public static string HsNum10;
            public static string HsNum11;
            public static string HsNum12;
            public static string Hs1;
            public static string Hs2;
            public static string Hs3;
            public static string Hs4;
            public static string Hs5;
            public static string Hs6;
            public static string Hs7;
            public static string Hs8;
            public static string Hs9;
            public static string Hs10;
            public static string Hs11;
            public static string Hs12;
        }
        /// <summary>
        /// The explicit values start at 1, so default(KundaliStyles), which is 0, is not a named
        /// member and would be handled by the East branch.
        /// </summary>
        public enum KundaliStyles
        {
            North = 1,
            South = 2,
            East = 3
        }
    }
}
