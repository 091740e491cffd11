/*
 * Renders a horoscope predictions page as a list of headed text sections computed from the current
 * chart, which every helper reads through APer.BaseAstro. OnParametersSet runs TestNull and then
 * Calculate. Calculate rebuilds Prediction as heading and body blocks for nine sections in a fixed
 * order, and BuildRenderTree walks that list on each render. Each body is assembled by a helper
 * that turns sign, house, lord, aspect and nakshatra positions into text keys. The helper fetches
 * the text through Val from the Prediction topic and joins paragraphs with Functions.GetEnter(2).
 * An exception during setup sends the user to /welcome/index instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using HoroCalc202x2;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace KundaliSuperApp.Views.Jyotish.Horoscope.Predictions
{
    /// <summary>
    /// The route takes no parameters, so the chart being described never comes from the URL; the
    /// helpers read it through APer each time Calculate runs.
    /// </summary>
    [Route("/horoscope/predictions")]
    public class PredIndex : BaseComponent
    {
        [Inject]
        private KundaliSuperApp.Classes.Encrypto Encrypter { get; set; }
        [Inject]
        private KundaliSuperApp.Classes.Globals Global { get; set; }
        [Inject]
        private KundaliSuperApp.Models.NavManager Nav { get; set; }
        [Inject]
        private KundaliSuperApp.Models.Database Db { get; set; }
        [Inject]
        private IJSRuntime JSRunTime { get; set; }
        [Inject]
        private HttpClient HttpClient { get; set; }
        /// <summary>
        /// Both catch blocks use this to leave the page, and NavigateTo is the page's only response
        /// to a failed calculation; no error text is ever put into Prediction.
        /// </summary>
        [Inject]
        private NavigationManager Navigation { get; set; }

        /// <summary>
        /// BuildRenderTree walks this list in order, so list order is display order. Calculate
        /// assigns a fresh list rather than clearing this one. Any caller that replaces the list
        /// between renders changes what the next render shows.
        /// </summary>
        public List<PrediBlock> Prediction { get; set; } = new List<PrediBlock>();
        /// <summary>
        /// A plain holder with public fields. Nothing in the type links a heading to its body; the
        /// pairing exists only because Calculate adds each heading immediately before the body that
        /// belongs under it.
        /// </summary>
        public class PrediBlock
        {
            /// <summary>
            /// A block created without setting this field holds the value 0, which matches neither
            /// member. BuildRenderTree tests only for Heading, so such a block goes through the
            /// body path.
            /// </summary>
            public TextClass TextClass;
            public string Text;
            /// <summary>
            /// Read only for heading blocks. Calculate gives every heading a path under /img and
            /// never sets it on bodies, so a body's null value is never used.
            /// </summary>
            public string? Image;
        }
        /// <summary>
        /// Numbering starts at 1, which is why a default-valued field matches no member of this
        /// enum.
        /// </summary>
        public enum TextClass { Heading = 1, Body = 2 }

        /// <summary>
        /// The page is built by hand instead of from markup. The sequence numbers 0–15 are fixed
        /// per source position, not per item, which is what the diffing renderer expects inside a
        /// loop; they must stay unique and constant if elements are added.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Outer container for every block. With an empty Prediction the page renders only this
            // empty div, and the loop body never runs.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "con-detail-container con-text mt-3");
            foreach (PrediBlock block in Prediction)
            {
                // Read once per block before branching, because only the heading branch puts it
                // into the output.
                string image = block.Image;
                // Each block, heading or body, gets its own wrapper div. A heading and the body
                // after it are therefore sibling elements, not nested ones.
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "pre-item mb-4");
                // Headings and bodies are separate blocks in the list, so the page relies on
                // Calculate adding each heading immediately before its body. Only heading blocks
                // use Image; for a body block it is ignored.
                if (block.TextClass == TextClass.Heading)
                {
                    builder.OpenElement(4, "div");
                    builder.AddAttribute(5, "class", "pre-item-title d-flex align-items-center");
                    // The icon comes before the heading text inside the flex row. Only the width
                    // is set, at 16, and the img element is closed right after its attributes.
                    builder.OpenElement(6, "img");
                    builder.AddAttribute(7, "src", image);
                    builder.AddAttribute(8, "width", "16");
                    builder.AddAttribute(9, "class", "me-1");
                    builder.CloseElement();
                    // AddMarkupContent writes this single space as raw markup; its only job is to
                    // keep the icon and the label apart.
                    builder.AddMarkupContent(10, " ");
                    // AddContent with a plain string HTML-encodes it. Heading text therefore
                    // appears literally, unlike body text, which is written as markup further
                    // down.
                    builder.AddContent(11, block.Text);
                    // Closes the title div. The img was closed just before, so the heading branch
                    // leaves only the per-block wrapper open.
                    builder.CloseElement();
                }
                else
                {
                    // Body branch: the detail div wraps a single paragraph element. One body block
                    // is one p element, however many line breaks its text contains.
                    builder.OpenElement(12, "div");
                    builder.AddAttribute(13, "class", "pre-item-detail");
                    builder.OpenElement(14, "p");
                    // Body text is emitted as raw markup, so any HTML in the localized string is
                    // rendered as-is; only newlines are converted, to <br /> so paragraph breaks
                    // built with Functions.GetEnter survive rendering.
                    builder.AddContent(15, (MarkupString)block.Text.Replace("\n", "<br />"));
                    // Closes the p, and the following call closes the detail div. Both branches
                    // end with only the per-block wrapper still open, which the next close
                    // handles.
                    builder.CloseElement();
                    builder.CloseElement();
                }
                // Closes the per-block wrapper opened before the branch. Every path through the
                // loop body has matched open and close calls, which the render tree builder
                // requires.
                builder.CloseElement();
            }
            // Matches the outer container opened before the loop. Adding an element anywhere above
            // needs its own close call on every path, or the tree becomes unbalanced.
            builder.CloseElement();
        }

        /// <summary>
        /// Any exception from the null test or from the calculation sends the user to the welcome
        /// page instead of showing a partial error. TestNull is expected to throw when there is no
        /// usable chart.
        /// </summary>
        protected override void OnParametersSet()
        {
            // This runs on the first load and again whenever parameters are set, so Calculate has
            // to rebuild the list from scratch each time rather than append to it.
            try
            {
                // Runs before Calculate so that no helper touches a missing chart. When it throws,
                // control goes straight to the catch and Calculate does not run at all.
                TestNull();
                // Calculate catches its own exceptions and navigates, so the catch below mostly
                // sees failures raised by TestNull.
                Calculate();
            }
            catch
            {
                // Called with only a URI, so it is a normal navigation without a forced reload;
                // the list keeps whatever blocks it held when the exception was thrown.
                Navigation.NavigateTo("/welcome/index");
            }
        }
        /// <summary>
        /// Builds the prediction list in display order: character, mind and looks come straight
        /// from the sun-sign text table, and the remaining sections are composed by the helper
        /// methods below. A failure midway leaves the blocks added so far in the list, then
        /// navigates away.
        /// </summary>
        private void Calculate()
        {
            // The inner try keeps a failure inside Calculate. Its catch performs the same redirect
            // as OnParametersSet, so both failure paths end on the same page.
            try
            {
                // The sign enum name is used as part of the text key, for example "SIGN" plus the
                // sign name, so renaming enum members would break the lookups.
                string sunsignName = APer.BaseAstro.Sign.ToString();
                // Started afresh, so setting parameters again does not add every section twice.
                Prediction = new List<PrediBlock>();

                // Heading labels come from Gen under the "PrediText" group, a separate lookup from
                // the body texts read with Val. Each heading carries its own icon path under /img.
                Prediction.Add(new PrediBlock() { TextClass = TextClass.Heading, Text = Gen("PrediText", "Spechar"), Image = "/img/special.png" });
                // The group is "SIGN" followed by the sign's name, for example "SIGNLeo" when the
                // sun sign value is the Leo member. The key "SPEC" picks the part of that sign's
                // text shown here.
                Prediction.Add(new PrediBlock() { TextClass = TextClass.Body, Text = Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, "SIGN" + sunsignName, "SPEC") });

                Prediction.Add(new PrediBlock() { TextClass = TextClass.Heading, Text = Gen("PrediText", "MentQua"), Image = "/img/mental.png" });
                // Same sign group as the section above, with the key "MIND". No chart computation
                // beyond the sun sign is needed for it.
                Prediction.Add(new PrediBlock() { TextClass = TextClass.Body, Text = Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, "SIGN" + sunsignName, "MIND") });

                Prediction.Add(new PrediBlock() { TextClass = TextClass.Heading, Text = Gen("PrediText", "PhysAttr"), Image = "/img/physical.png" });
                // Same sign group again, with the key "LOOKS". This is the last of the three
                // sections read straight from the sign table; the rest are composed by helpers.
                Prediction.Add(new PrediBlock() { TextClass = TextClass.Body, Text = Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, "SIGN" + sunsignName, "LOOKS") });

                Prediction.Add(new PrediBlock() { TextClass = TextClass.Heading, Text = Gen("PrediText", "GenHealth"), Image = "/img/health.png" });
                // Every computed section follows this pattern: the heading is added first, then
                // the helper runs. An exception inside a helper therefore leaves a heading with no
                // body in the list before the redirect.
                string hText = GetHealth();
                Prediction.Add(new PrediBlock() { TextClass = TextClass.Body, Text = hText });

                Prediction.Add(new PrediBlock() { TextClass = TextClass.Heading, Text = Gen("PrediText", "EduProf"), Image = "/img/education.png" });
                // Education text combines a band from a numeric score, optional yoga paragraphs,
                // subject-tag paragraphs and one profession paragraph.
                hText = GetEduProf();
                Prediction.Add(new PrediBlock() { TextClass = TextClass.Body, Text = hText });

                Prediction.Add(new PrediBlock() { TextClass = TextClass.Heading, Text = Gen("PrediText", "Wealth"), Image = "/img/money.png" });
                // Wealth text is always three paragraphs, one each for the lords of the second,
                // eleventh and eighth houses.
                hText = GetWealth();
                Prediction.Add(new PrediBlock() { TextClass = TextClass.Body, Text = hText });

                Prediction.Add(new PrediBlock() { TextClass = TextClass.Heading, Text = Gen("PrediText", "MarText"), Image = "/img/marriage.png" });
                // Marriage text holds two or three paragraphs, depending on which aspects the lord
                // pairs form.
                hText = GetMarriage();
                Prediction.Add(new PrediBlock() { TextClass = TextClass.Body, Text = hText });

                Prediction.Add(new PrediBlock() { TextClass = TextClass.Heading, Text = Gen("PrediText", "TravelText"), Image = "/img/travel.png" });
                // Travel text is one paragraph chosen by sign motion, plus at most one extra
                // paragraph for strong house and motion groupings.
                hText = GetTravel();
                Prediction.Add(new PrediBlock() { TextClass = TextClass.Body, Text = hText });

                Prediction.Add(new PrediBlock() { TextClass = TextClass.Heading, Text = Gen("PrediText", "GemStones"), Image = "/img/stone.png" });
                // Gemstones come last, so the shared "PS" closing paragraph is the final text on
                // the page.
                hText = GetGemStone();
                Prediction.Add(new PrediBlock() { TextClass = TextClass.Body, Text = hText });
            }
            catch { Navigation.NavigateTo("/welcome/index"); }

        }
        /// <summary>
        /// Gemstone text is keyed by the enum name of the first-house lord, followed by a
        /// blank-line break and a shared closing paragraph.
        /// </summary>
        private string GetGemStone()
        {
            string s = "";
            // ToString gives the planet's enum name, for example "Mars" when the first-house lord
            // is Mars. That name is the key inside "GEMSTONES", so every planet that can be a
            // house lord needs an entry.
            var praLord = APer.BaseAstro.GetHouseLord(HoroCalc.House.First).ToString();
            s = (Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, "GEMSTONES", praLord)) + Functions.GetEnter(2);
            // The "PS" paragraph is appended for every chart, whatever the lord, after the lord's
            // own paragraph and its blank-line break.
            s += (Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, "GEMSTONES", "PS"));
            return s;
        }
        /// <summary>
        /// Counts the planets from Sun through Pluto by house type and by sign motion.
        /// houseTypeCounts holds angular, cadent and succeedent totals in that order.
        /// signMotionCounts[0] counts Moveable or DualMoveable, signMotionCounts[1] counts Fixed or
        /// DualFixed, and signMotionCounts[2] counts DualFixed or DualMoveable, so a
        /// dual planet is counted in two buckets.
        /// </summary>
        private string GetTravel()
        {
            var s = "";

            // Both arrays have three slots used as the method summary describes, and every slot
            // starts at zero on each call.
            int[] houseTypeCounts = new int[3], signMotionCounts = new int[3];
            // The loop relies on the enum being contiguous from Sun to Pluto; any member placed
            // between them in HoroCalc.PlanetEnu would also be counted.
            for (HoroCalc.PlanetEnu p = HoroCalc.PlanetEnu.Sun; p <= HoroCalc.PlanetEnu.Pluto; p++)
            {
                // Each planet's house is mapped to its house type. A type other than the three
                // tested here adds to no slot, so the three house counts need not sum to the
                // number of planets.
                HoroCalc.HouseTypes hType = APer.BaseAstro.GetHouseType(APer.BaseAstro.GetPlanetHouse(p));
                if (hType == HoroCalc.HouseTypes.Angle) houseTypeCounts[0]++; else if (hType == HoroCalc.HouseTypes.Cadent) houseTypeCounts[1]++; else if (hType == HoroCalc.HouseTypes.Succedent) houseTypeCounts[2]++;

                // GetPlanetSignMotion is queried up to six times per planet across these tests,
                // and the counts rely on it returning the same value each time.
                if (APer.BaseAstro.GetPlanetSignMotion(p) == HoroCalc.SignMotion.Moveable || APer.BaseAstro.GetPlanetSignMotion(p) == HoroCalc.SignMotion.DualMoveable) signMotionCounts[0]++;
                else if (APer.BaseAstro.GetPlanetSignMotion(p) == HoroCalc.SignMotion.Fixed || APer.BaseAstro.GetPlanetSignMotion(p) == HoroCalc.SignMotion.DualFixed) signMotionCounts[1]++;

                // This test stands apart from the if/else above it, which is how a dual planet
                // lands in the first or second slot and also in the third.
                if (APer.BaseAstro.GetPlanetSignMotion(p) == HoroCalc.SignMotion.DualFixed || APer.BaseAstro.GetPlanetSignMotion(p) == HoroCalc.SignMotion.DualMoveable) signMotionCounts[2]++;
            }
            // A tie between movable and fixed counts falls to the fixed text.
            if (signMotionCounts[0] > signMotionCounts[1]) s += (Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, "Travel", "Moveable"));
            else s += (Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, "Travel", "Fixed"));
            // At most one extra paragraph is added. The checks run in order, so when several
            // combinations pass the threshold of five or more, the angular one wins. For example,
            // six angular and five movable gives "Ang+Move" even if the succeedent condition also
            // holds.
            if (houseTypeCounts[0] > 4 && signMotionCounts[0] > 4) s = s + Functions.GetEnter(2) + (Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, "Travel", "Ang+Move"));
            else if (houseTypeCounts[2] > 4 && signMotionCounts[1] > 4) s = s + Functions.GetEnter(2) + (Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, "Travel", "SUCC+FIXED"));
            else if (houseTypeCounts[1] > 4 && signMotionCounts[2] > 4) s = s + Functions.GetEnter(2) + (Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, "Travel", "CAD+COM"));



            // Always holds the movable or the fixed paragraph, so this method never returns an
            // empty travel text.
            return s;
        }

        /// <summary>
        /// Scores the marriage outlook from sign positions. Each test below checks whether a planet
        /// falls in the reference sign or in any sign an even number of signs away from it.
        /// </summary>
        private string GetMarriage()
        {
            // Local alias for the chart; every sign read below comes from this one object.
            var bAstro = APer.BaseAstro;
            // Signs are cast to int so they can be compared with Functions.Expunger12 results.
            // Every parity test below relies on the signs being numbered 1 to 12.
            var jupiterSign = (int)bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Jupiter);
            var venusSign = (int)bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Venus);
            var ketuSign = (int)bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Ketu);
            var saturnSign = (int)bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Saturn);
            // The ascendant is read through GetPlanetSign like a planet, using its PlanetEnu
            // member.
            var ascSign = (int)bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Ascendant);
            var moonSign = (int)bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Moon);

            // Set by the Saturn test against the ascendant, then cleared and reused to record the
            // Ketu test against the Moon.
            var firstMaleficMatch = false;
            var ketuMatchesAsc = false;
            var saturnMatchesMoon = false;
            var jupiterMatchesMoon = false;
            var venusMatchesMoon = false;
            // Despite the name, this running total also takes the Moon-based adjustments. The
            // ascendant tests move it between −6 and +6 and the Moon tests between −3 and +3, so
            // it ends between −9 and +9.
            var ascScore = 0;

            // Each of these long tests is true when the two signs have the same parity, that is,
            // when their distance is 0, 2, 4, 6, 8 or 10. This assumes Expunger12 wraps values
            // back into 1..12.
            if (jupiterSign == ascSign || jupiterSign == Functions.Expunger12(ascSign + 2) || jupiterSign == Functions.Expunger12(ascSign + 4) || jupiterSign == Functions.Expunger12(ascSign + 6) || jupiterSign == Functions.Expunger12(ascSign + 8) || jupiterSign == Functions.Expunger12(ascSign + 10))
            {
                ascScore += 2;
            }
            if (venusSign == ascSign || venusSign == Functions.Expunger12(ascSign + 2) || venusSign == Functions.Expunger12(ascSign + 4) || venusSign == Functions.Expunger12(ascSign + 6) || venusSign == Functions.Expunger12(ascSign + 8) || venusSign == Functions.Expunger12(ascSign + 10))
            {
                // A second hit on the ascendant doubles the reward: 2 alone, 2 + 4 = 6 when both
                // the first and second tests match.
                if (ascScore == 2) ascScore += 4;
                else ascScore += 2;
            }
            if (saturnSign == ascSign || saturnSign == Functions.Expunger12(ascSign + 2) || saturnSign == Functions.Expunger12(ascSign + 4) || saturnSign == Functions.Expunger12(ascSign + 6) || saturnSign == Functions.Expunger12(ascSign + 8) || saturnSign == Functions.Expunger12(ascSign + 10))
            {
                ascScore -= 2;
                firstMaleficMatch = true;
            }
            if (ketuSign == ascSign || ketuSign == Functions.Expunger12(ascSign + 2) || ketuSign == Functions.Expunger12(ascSign + 4) || ketuSign == Functions.Expunger12(ascSign + 6) || ketuSign == Functions.Expunger12(ascSign + 8) || ketuSign == Functions.Expunger12(ascSign + 10))
            {
                ascScore -= 2;
                ketuMatchesAsc = true;
            }
            // When both penalising tests against the ascendant match, an extra −2 is added, for a
            // total of −6.
            if (firstMaleficMatch && ketuMatchesAsc) ascScore -= 2;

            // The Moon tests are worth half the ascendant tests: one point each for Jupiter and
            // Venus.
            if (jupiterSign == moonSign || jupiterSign == Functions.Expunger12(moonSign + 2) || jupiterSign == Functions.Expunger12(moonSign + 4) || jupiterSign == Functions.Expunger12(moonSign + 6) || jupiterSign == Functions.Expunger12(moonSign + 8) || jupiterSign == Functions.Expunger12(moonSign + 10))
            {
                ascScore++;
                jupiterMatchesMoon = true;
            }
            if (venusSign == moonSign || venusSign == Functions.Expunger12(moonSign + 2) || venusSign == Functions.Expunger12(moonSign + 4) || venusSign == Functions.Expunger12(moonSign + 6) || venusSign == Functions.Expunger12(moonSign + 8) || venusSign == Functions.Expunger12(moonSign + 10))
            {
                ascScore++;
                venusMatchesMoon = true;
            }
            // A third point is added only when both match, so this benefic part adds 0, 1 or 3.
            if (jupiterMatchesMoon && venusMatchesMoon) ascScore++;
            // The flags are reset so the comparison against moonSign starts fresh. ketuMatchesAsc and
            // venusMatchesMoon are not reset, but they are not read again.
            firstMaleficMatch = false;
            jupiterMatchesMoon = false;

            // Same parity test with Ketu against the Moon. After the reset, firstMaleficMatch
            // records this Ketu match, not the earlier Saturn match.
            if (ketuSign == moonSign || ketuSign == Functions.Expunger12(moonSign + 2) || ketuSign == Functions.Expunger12(moonSign + 4) || ketuSign == Functions.Expunger12(moonSign + 6) || ketuSign == Functions.Expunger12(moonSign + 8) || ketuSign == Functions.Expunger12(moonSign + 10))
            {
                ascScore--;
                firstMaleficMatch = true;
            }

            if (saturnSign == moonSign || saturnSign == Functions.Expunger12(moonSign + 2) || saturnSign == Functions.Expunger12(moonSign + 4) || saturnSign == Functions.Expunger12(moonSign + 6) || saturnSign == Functions.Expunger12(moonSign + 8) || saturnSign == Functions.Expunger12(moonSign + 10))
            {
                ascScore--;
                saturnMatchesMoon = true;
            }
            // Mirrors the benefic part: the malefic Moon tests subtract 0, 1 or 3 in total.
            if (firstMaleficMatch && saturnMatchesMoon) ascScore--;



            // Always set below, because the five bands together cover every integer the score can
            // take.
            string scoreKey = "";

            // Besides serving as a text key, an empty aspectKey is what later triggers the
            // Moon-based fallback.
            string aspectKey = "";


            string marriageText = "";

            // Maps the score to a text key, each key the lowest score of its band; the bands
            // cover every value.
            if (ascScore >= 4) scoreKey = "4";
            else if (ascScore >= 2 && ascScore < 4) scoreKey = "2";
            else if (ascScore >= -1 && ascScore < 2) scoreKey = "-1";
            else if (ascScore < -1 && ascScore >= -3) scoreKey = "-3";
            else if (ascScore < -3) scoreKey = "-6";

            // This score paragraph is the first paragraph for every chart. Example: Jupiter and
            // Venus both match the ascendant (6), Saturn also matches (4), and Ketu matches the
            // Moon (3), so the band is 2 to 3 and the key is "2".
            marriageText += (Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, "MarP", scoreKey));


            // Kept for the benefic tests below; the aspect call that follows looks the same two
            // lords up again.
            var lord1 = bAstro.GetHouseLord(HoroCalc.House.First);
            var lord7 = bAstro.GetHouseLord(HoroCalc.House.Seventh);

            // The aspect between the first-house and seventh-house lords. For the 6/8 aspect
            // (Quincunx), the text depends on whether each lord is benefic: both benefic gives "B",
            // mixed gives "N", and neither gives "M". Any other known aspect uses its own string
            // key.
            var result = bAstro.GetPlanetAspectDegree(bAstro.GetHouseLord(HoroCalc.House.First), bAstro.GetHouseLord(HoroCalc.House.Seventh));
            string marPart = "";
            // Quincunx gets a key built from the lords' benefic status instead of its aspect
            // string. aspectKey therefore stays empty on this path, so the fallback below runs as
            // well.
            if (result == HoroCalc.AspectDegree.Quincunx)
            {
                // The three branches cover all four combinations of the two benefic results, so
                // marPart is always "B", "N" or "M" when this block runs.
                if (bAstro.IsPlanetBenefic(lord1) && bAstro.IsPlanetBenefic(lord7))
                {
                    marPart = "B";
                }
                else if (bAstro.IsPlanetBenefic(lord1) != bAstro.IsPlanetBenefic(lord7))
                {
                    marPart = "N";
                }
                else if (!bAstro.IsPlanetBenefic(lord1) && !bAstro.IsPlanetBenefic(lord7))
                {
                    marPart = "M";
                }
                // Adds the Quincunx paragraph under "MarP"; the key is one letter rather than an
                // aspect name.
                marriageText = marriageText + Functions.GetEnter(2) + (Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, "MarP", marPart));
            }
            else
            {
                // None adds no paragraph here and leaves aspectKey empty. The Moon-based fallback
                // then supplies the only aspect paragraph.
                if (result != HoroCalc.AspectDegree.None)
                {
                    // The aspect's string form is itself the key, so every string
                    // GetStringForAspectDegree can return needs a "MarP" entry.
                    aspectKey = bAstro.GetStringForAspectDegree(result);
                    marriageText = marriageText + Functions.GetEnter(2) + (Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, "MarP", aspectKey));
                }
            }
            // The Moon-based fallback runs only when the lord-based step produced no aspect
            // string. This happens when that aspect was Quincunx or None.
            // Both paths can then add a paragraph.
            if (string.IsNullOrEmpty(aspectKey))
            {
                // The fallback runs the same kind of lord-pair test, with both lords taken
                // relative to the Moon instead of the first and seventh houses.
                var moonSignLord = bAstro.GetSignLord(bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Moon));
                // This is the lord of the sign that is seventh when counted from the Moon, paired
                // with the lord of the Moon's sign.
                var moonSeventhLord = bAstro.GetSignLord(bAstro.GetSignCountingHouseFromPlanet(HoroCalc.PlanetEnu.Moon, (int)HoroCalc.House.Seventh));
                // Aspect between the two Moon-based lords. The branches below add a suffix letter
                // only for Quincunx, in the same way as the lord-based step.
                var resultSpecial = bAstro.GetPlanetAspectDegree(moonSignLord, moonSeventhLord);
                // Mixed benefic status: "N" is appended for Quincunx; for any other aspect the
                // plain aspect string is the key.
                if (bAstro.IsPlanetBenefic(moonSignLord) != bAstro.IsPlanetBenefic(moonSeventhLord))
                {
                    if (resultSpecial == HoroCalc.AspectDegree.Quincunx)
                    {
                        aspectKey = bAstro.GetStringForAspectDegree(resultSpecial) + "N";
                    }
                    else
                    {
                        aspectKey = bAstro.GetStringForAspectDegree(resultSpecial);
                    }
                }
                else if (bAstro.IsPlanetBenefic(moonSignLord) && bAstro.IsPlanetBenefic(moonSignLord))
                {
                    if (resultSpecial == HoroCalc.AspectDegree.Quincunx)
                    {
                        aspectKey = bAstro.GetStringForAspectDegree(resultSpecial) + "B";
                    }
                    else
                    {
                        aspectKey = bAstro.GetStringForAspectDegree(resultSpecial);
                    }
                }
                else if (!bAstro.IsPlanetBenefic(moonSignLord) && !bAstro.IsPlanetBenefic(moonSeventhLord))
                {
                    if (resultSpecial == HoroCalc.AspectDegree.Quincunx)
                    {
                        aspectKey = bAstro.GetStringForAspectDegree(resultSpecial) + "M";
                    }
                    else
                    {
                        aspectKey = bAstro.GetStringForAspectDegree(resultSpecial);
                    }
                }

                // If GetStringForAspectDegree returns an empty string, the remaining branches pick
                // a fallback. No aspect (None) ends in the neutral "N" paragraph.
                if (!string.IsNullOrEmpty(aspectKey))
                {
                    // The fallback adds exactly one paragraph whenever it runs, because these
                    // three branches cover a nonempty key, a non-None aspect and None.
                    marriageText = marriageText + Functions.GetEnter(2) + (Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, "MarP", aspectKey));
                }
                else if (resultSpecial != HoroCalc.AspectDegree.None)
                {
                    marriageText = marriageText + Functions.GetEnter(2) + (Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, "MarP", bAstro.GetStringForAspectDegree(resultSpecial)));
                }
                else if (resultSpecial == HoroCalc.AspectDegree.None)
                {
                    // "N" is also the key for the mixed-benefic Quincunx case above, so both
                    // situations show the same text.
                    marriageText = marriageText + Functions.GetEnter(2) + (Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, "MarP", "N"));
                }
            }
            // Two paragraphs when the lord aspect yields a nonempty key or is None. Three when it
            // is Quincunx or its string is empty, because the lord-based paragraph and the
            // fallback paragraph are both added.
            return marriageText;
        }
        /// <summary>
        /// Wealth text is three paragraphs, each keyed by the house that a lord occupies, counted
        /// from the ascendant sign. For example, ascendant sign 10 with the second lord in sign 3
        /// gives Expunger12(3 − 10 + 1) = Expunger12(−6), which is house 6 if the function wraps
        /// negatives into 1..12.
        /// </summary>
        private string GetWealth()
        {
            var s = "";
            var bAstro = APer.BaseAstro;
            // All three houses are counted from this sign, so each lord's position is read as a
            // whole-sign house from the ascendant.
            var rPos = (int)bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Ascendant);
            // Example: with ascendant 1 and the second lord in sign 1, Expunger12(1) gives 1 and
            // the key "H1". A lord in the sign just before the ascendant gives 0 before wrapping,
            // which becomes 12 if the wrap maps 0 to 12.
            var poss = Functions.Expunger12(((int)bAstro.GetPlanetSign(bAstro.GetHouseLord(HoroCalc.House.Second))) - rPos + 1);
            // Starting from "" only makes the expression a string concatenation. The group
            // "FWLord2" needs keys "H1" through "H12".
            s = "" + Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, "FWLord2", "H" + poss.ToString());
            poss = Functions.Expunger12(((int)bAstro.GetPlanetSign(bAstro.GetHouseLord(HoroCalc.House.Eleventh))) - rPos + 1);
            // Separated from the first paragraph by GetEnter(2); the eleventh lord's text comes
            // from the group "EWLord11".
            string tmpCode = s + Functions.GetEnter(2) + Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, "EWLord11", "H" + poss.ToString());
            poss = Functions.Expunger12(((int)bAstro.GetPlanetSign(bAstro.GetHouseLord(HoroCalc.House.Eighth))) - rPos + 1);
            // The eighth lord closes the section under "IWLord8", so the result always has exactly
            // three paragraphs in this order.
            return (tmpCode + Functions.GetEnter(2) + Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, "IWLord8", "H" + poss.ToString()));
        }
        /// <summary>
        /// The education score adds twelve table checks of 0 or 5 each, plus two position checks of
        /// 0 or 5 each, so it ranges from 0 to 70. The bands from 80 upward cannot be reached with
        /// these contributors.
        /// </summary>
        private string GetEduProf()
        {
            // Accumulates the table scores and the two position scores, starting at zero on each
            // call.
            int score = 0;
            string s = "";
            // The ascendant's sign is the key that every per-sign table below uses.
            var ascSign = APer.BaseAstro.GetPlanetSign(HoroCalc.PlanetEnu.Ascendant);
            var bAstro = APer.BaseAstro;

            // Only this table looks up the lord of the ascendant's sign. The other tables name one
            // planet per ascendant inside each of their branches.
            score += (GetAscLordScore(ascSign));
            score += (GetAscLord2Score(ascSign));
            score += (GetAscLord4Score(ascSign));
            score += (GetAscLord5Score(ascSign));
            score += (GetAscLord9Score(ascSign));
            score += (GetAscLord10Score(ascSign));
            score += (GetAscLord11Score(ascSign));
            score += (GetMercuryScore(ascSign));
            score += (GetJupiterScore(ascSign));
            score += (GetVenusScore(ascSign));
            score += (GetMoonScore(ascSign));
            // Receives ascSign like the others but scores from Mercury's nakshatra lord.
            score += (GetNakLordScore(ascSign));


            // Used only to choose the +4 or +3 offset for saama below.
            var mercurySign = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Mercury);
            // carmesha and saama are the parts passed to GetCVLPosScore. pos is reused: first as a
            // sign number, then as that sign lord's planet number.
            int carmesha, pos, saama;

            // Both branches compute the same carmesha value from the ascendant degree within its
            // sign, split into 1.25-degree parts. Only the offset differs: +4 for odd signs, +3
            // for even. Example: 17.5° gives 17.5 / 1.25 = 14, and 14 + 1 = 15 wraps to 3, so an
            // odd sign yields 7.
            if ((int)ascSign % 2 == 1)
            {
                carmesha = (int)Functions.Expunger12((int)((Functions.Expunger(bAstro.GetPlanetPos(HoroCalc.PlanetEnu.Ascendant), 30)) / (1.25)) + 1);
                // +4 for an odd ascendant sign. The result is a sign number from 1 to 12 whose
                // lord is looked up next.
                pos = (int)Functions.Expunger12(carmesha + 4);
                // The sign number is reused as a sign index to find that sign's lord, and the
                // lord's enum value is then cast back to a planet for GetPlanetPos. This relies on
                // the planet and sign enums sharing numbering.
                pos = (int)bAstro.GetSignLord((HoroCalc.Sign)pos);
            }
            else
            {
                // Even ascendant sign: the same carmesha value, with offset +3 instead.
                carmesha = (int)Functions.Expunger12((int)((Functions.Expunger(bAstro.GetPlanetPos(HoroCalc.PlanetEnu.Ascendant), 30)) / (1.25)) + 1);
                pos = (int)Functions.Expunger12(carmesha + 3);
                pos = (int)bAstro.GetSignLord((HoroCalc.Sign)pos);
            }

            // The lord's full position is passed in, and GetCVP derives that planet's own part
            // from it to compare with carmesha.
            score += (GetCVLPosScore(carmesha, bAstro.GetPlanetPos((HoroCalc.PlanetEnu)pos)));


            // Parity is taken from Mercury's sign here, and the lord is found from saama.
            if ((int)mercurySign % 2 == 1)
            {
                // Unlike carmesha, this divides the full ascendant position by 1.25 before
                // wrapping within 30. Taking Expunger as reduction modulo 30, 47.5° gives 17.5 /
                // 1.25 = 14 for carmesha but 47.5 / 1.25 = 38, reduced to 8, here, so the two
                // parts can differ.
                saama = (int)Functions.Expunger12((int)Functions.Expunger(bAstro.GetPlanetPos(HoroCalc.PlanetEnu.Ascendant) / 1.25, 30) + 1);
                pos = (int)Functions.Expunger12(saama + 4);
                pos = (int)bAstro.GetSignLord((HoroCalc.Sign)pos);
            }
            else
            {
                // Even Mercury sign: the same saama value, with offset +3.
                saama = (int)Functions.Expunger12((int)Functions.Expunger(bAstro.GetPlanetPos(HoroCalc.PlanetEnu.Ascendant) / 1.25, 30) + 1);
                pos = (int)Functions.Expunger12(saama + 3);
                pos = (int)bAstro.GetSignLord((HoroCalc.Sign)pos);
            }

            // Second position check, worth 0 or 5 like the first.
            score += (GetCVLPosScore(saama, bAstro.GetPlanetPos((HoroCalc.PlanetEnu)pos)));



            // Boundaries use >= on the lower edge, so exactly 40 maps to SCORE40 and exactly 39
            // maps to SCORE30.
            if (score >= 90)
            {
                s = (Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, "EDUCATION", "SCORE90"));
            }
            else if (score >= 80 && score < 90)
            {
                s = (Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, "EDUCATION", "SCORE80"));
            }
            else if (score >= 70 && score < 80)
            {
                s = (Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, "EDUCATION", "SCORE70"));
            }
            else if (score >= 60 && score < 70)
            {
                // Example: eleven table hits and one position hit give 55 + 5 = 60, which selects
                // SCORE60.
                s = (Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, "EDUCATION", "SCORE60"));
            }
            else if (score >= 50 && score < 60)
            {
                s = (Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, "EDUCATION", "SCORE50"));
            }
            else if (score >= 40 && score < 50)
            {
                s = (Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, "EDUCATION", "SCORE40"));
            }
            else if (score < 40)
            {
                // Every score below 40, zero included, shares the SCORE30 text.
                s = (Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, "EDUCATION", "SCORE30"));
            }
            // The yoga paragraphs use the key group "Education", while the score texts use
            // "EDUCATION". The two spellings are separate keys in the text table.
            if (VidyaYoga())
            {
                // Added directly after the score paragraph, and only when VidyaYoga finds at least
                // one lord pair.
                s = s + Functions.GetEnter(2) + (Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, "Education", "VidYPre"));
            }
            // Zero means no paragraph. The helper returns 0 both for a close Sun–Mercury pair and
            // for Mercury outside the three listed signs.
            var budhAdityaScore = BudhAdityaYoga();
            if (budhAdityaScore > 0)
            {
                // The key suffix is the number returned, 3, 5 or 6, so text entries must exist for
                // each of those values.
                s = s + Functions.GetEnter(2) + (Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, "Education", "BudhAdiYoga" + budhAdityaScore.ToString()));
            }
            // GetEduLine puts a break before each of its paragraphs, so plain concatenation keeps
            // them separate; it may return nothing.
            s += (GetEduLine());
            // GetProfession's text also starts with its own break.
            s += (GetProfession());
            // The score paragraph always comes first, followed by whichever optional paragraphs
            // were produced.
            return s;
        }
        /// <summary>
        /// Collects marker letters. "S" comes from placements in houses 4–6 from the ascendant, and
        /// from the nakshatra count of three or fewer. "B" comes from a nakshatra count above four,
        /// and from the two range checks. Both letters together choose the "SB" text; no letter at
        /// all adds no profession paragraph.
        /// </summary>
        private string GetProfession()
        {


            var bAstro = APer.BaseAstro;
            // Sign numbers as ints, compared below against Expunger12 offsets from the ascendant.
            var sunSign = (int)bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Sun);
            var marsSign = (int)bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Mars);
            var moonSign = (int)bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Moon);
            var rahuSign = (int)bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Rahu);

            var ascSign = (int)bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Ascendant);

            // One counter serves three separate tests and is reset to zero between them.
            var placementScore = 0;
            var houseMarker = "";
            var nakshatraMarker = "";
            var rangeMarker = "";

            // Offsets 3, 4 and 5 are the 4th, 5th and 6th signs counted from the ascendant.
            if (sunSign == Functions.Expunger12(ascSign + 3) || sunSign == Functions.Expunger12(ascSign + 4) || sunSign == Functions.Expunger12(ascSign + 5))
            {
                // The Sun counts double. It reaches the threshold of 2 alone, while the Moon, Mars
                // and Rahu need at least two of them together.
                placementScore = placementScore + 2;
            }
            if (moonSign == Functions.Expunger12(ascSign + 3) || moonSign == Functions.Expunger12(ascSign + 4) || moonSign == Functions.Expunger12(ascSign + 5))
            {
                placementScore = placementScore + 1;
            }
            if (marsSign == Functions.Expunger12(ascSign + 3) || marsSign == Functions.Expunger12(ascSign + 4) || marsSign == Functions.Expunger12(ascSign + 5))
            {
                placementScore = placementScore + 1;
            }
            if (rahuSign == Functions.Expunger12(ascSign + 3) || rahuSign == Functions.Expunger12(ascSign + 4) || rahuSign == Functions.Expunger12(ascSign + 5))
            {
                placementScore = placementScore + 1;
            }

            // Example: Moon and Rahu in those signs give 2 and set "S"; the Moon alone gives 1 and
            // sets nothing.
            if (placementScore >= 2) houseMarker = "S";

            // Cleared before the house-range counts further down.
            placementScore = 0;

            // A pipe-separated list of nakshatra numbers. A match is tested as the number followed
            // by "|", so every entry, the last included, ends in "|". The "|" suffix does stop "2"
            // from matching inside "12" or "22", because those entries contain "2|" only at their end.
            String nakshatraList = new string("3|12|21|4|13|22|5|14|23|6|15|24|");

            // Counts the planets from Sun to Pluto whose nakshatra number, written in decimal with
            // a bar after it, occurs in the list.
            var pCountNak7 = 0;
            for (HoroCalc.PlanetEnu p = HoroCalc.PlanetEnu.Sun; p <= HoroCalc.PlanetEnu.Pluto; p++)
            {
                // The nakshatra enum value is cast to int and turned into decimal text before the
                // match.
                string nakshatraNum = ((int)bAstro.GetPlanetNakshatra(p)).ToString();
                if (nakshatraList.Contains(nakshatraNum + "|")) pCountNak7++;
            }
            // The three tests cover every count from zero up, so nakshatraMarker is always "S",
            // "SB" or "B" and markers is never empty.
            if (pCountNak7 <= 3) nakshatraMarker = "S";
            if (pCountNak7 == 4) nakshatraMarker = "SB";
            if (pCountNak7 > 4) nakshatraMarker = "B";

            // Houses are counted from the Lagna's sign, so a range may cross Pisces to Aries:
            // here the 7th to the 12th.
            var sunHouse = bAstro.GetPlanetHouse(HoroCalc.PlanetEnu.Sun);
            var moonHouse = bAstro.GetPlanetHouse(HoroCalc.PlanetEnu.Moon);
            var marsHouse = bAstro.GetPlanetHouse(HoroCalc.PlanetEnu.Mars);
            var rahuHouse = bAstro.GetPlanetHouse(HoroCalc.PlanetEnu.Rahu);
            // Relies on HoroCalc.House being ordered First to Twelfth, so >= Seventh means houses
            // 7 to 12.
            if (sunHouse >= HoroCalc.House.Seventh) placementScore++;
            if (moonHouse >= HoroCalc.House.Seventh) placementScore++;
            if (marsHouse >= HoroCalc.House.Seventh) placementScore++;
            if (rahuHouse >= HoroCalc.House.Seventh) placementScore++;
            // Needs three or four of these four planets in that range.
            if (placementScore > 2) rangeMarker = "B";

            // Cleared again for the second range test.
            placementScore = 0;
            // The 10th to the 3rd house.
            if (sunHouse >= HoroCalc.House.Tenth || sunHouse <= HoroCalc.House.Third) placementScore++;
            if (moonHouse >= HoroCalc.House.Tenth || moonHouse <= HoroCalc.House.Third) placementScore++;
            if (marsHouse >= HoroCalc.House.Tenth || marsHouse <= HoroCalc.House.Third) placementScore++;
            if (rahuHouse >= HoroCalc.House.Tenth || rahuHouse <= HoroCalc.House.Third) placementScore++;
            // Two of four is enough here. This test can set "B" even when the previous one did
            // not, and setting it twice changes nothing.
            if (placementScore >= 2) rangeMarker = "B";
            // Example: houseMarker "S", nakshatraMarker "SB" and an empty rangeMarker give "SSB",
            // which contains both letters and selects "SB".
            string markers = houseMarker + nakshatraMarker + rangeMarker;
            string s = "";
            // Any mix holding both letters picks "SB". Only a set made purely of "S" or purely of
            // "B" reaches the later branches.
            if (markers.Contains("S") && markers.Contains("B")) s = Functions.GetEnter(2) + (Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, "Prof", "SB"));
            else if (markers.Contains("B")) s = Functions.GetEnter(2) + (Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, "Prof", "B"));
            else if (markers.Contains("S")) s = Functions.GetEnter(2) + (Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, "Prof", "S"));

            // Begins with a paragraph break because GetEduProf appends it directly to its text.
            return s;
        }
        /// <summary>
        /// Builds a pipe-joined list of subject tags, then looks each one up under "Education".
        /// Because subjectTags begins with "|", element 0 of the split is always empty and is
        /// skipped by starting at 1. A tag can appear twice, as "Arts-Lit" and "Med" can be added
        /// from different branches, and then its paragraph is repeated.
        /// </summary>
        private string GetEduLine()
        {
            var bAstro = APer.BaseAstro;
            // Signs as ints. Some tests below compare them with fixed sign numbers such as 1, 5 or
            // 7 rather than with offsets.
            var sunSign = (int)bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Sun);
            var marsSign = (int)bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Mars);
            var saturnSign = (int)bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Saturn);
            var moonSign = (int)bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Moon);
            var venusSign = (int)bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Venus);
            var rahuSign = (int)bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Rahu);
            var ketuSign = (int)bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Ketu);

            // Built as a run of "|Tag" pieces. The leading bar on each piece is what makes the
            // first element of the split empty.
            var subjectTags = "";
            var educationText = "";

            // L4 and L5 are the signs that the fourth and fifth lords occupy, not the lords
            // themselves.
            var L4 = (int)bAstro.GetPlanetSign(bAstro.GetHouseLord(HoroCalc.House.Fourth));
            var L5 = (int)bAstro.GetPlanetSign(bAstro.GetHouseLord(HoroCalc.House.Fifth));

            var ascSign = (int)bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Ascendant);

            // Offsets 1, 3 and 4 mean the 2nd, 4th and 5th signs from the ascendant.
            if (L4 == Functions.Expunger12(ascSign + 1) || L4 == Functions.Expunger12(ascSign + 3) || L4 == Functions.Expunger12(ascSign + 4))
            {
                // Both Mercury and Jupiter have to share the fourth lord's sign.
                if (L4 == (int)bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Mercury) && L4 == (int)bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Jupiter))
                {
                    // "Acc" needs the fourth lord's sign to qualify and both Mercury and Jupiter
                    // in that same sign.
                    subjectTags = subjectTags + ("|Acc");
                }
            }

            // The literal 7 is compared as a raw sign number, not as a house counted from the
            // ascendant.
            if (L4 == Functions.Expunger12(ascSign + 6) || L4 == 7 || L5 == Functions.Expunger12(ascSign + 6) || L5 == 7)
            {
                // Either lord meeting either condition is enough for "Law", and the tag is added
                // at most once.
                subjectTags = subjectTags + ("|Law");
            }

            // Only Sun signs 1 and 5 are considered for "Mar".
            if (sunSign == 1 || sunSign == 5)
            {
                // The 1st, 10th or 5th sign from the ascendant; the first operand compares with
                // the ascendant sign itself.
                if (sunSign == ascSign || sunSign == (int)Functions.Expunger12(ascSign + 9) || sunSign == Functions.Expunger12(ascSign + 4))
                {
                    subjectTags = subjectTags + ("|Mar");
                }
            }

            // L4 == L5 means the fourth and fifth lords share a sign, whatever that sign is.
            if (L4 == Functions.Expunger12(ascSign + 4) || L5 == Functions.Expunger12(ascSign + 3) || L4 == L5)
            {
                subjectTags = subjectTags + ("|App");
            }


            // Compares the enum values directly, the same test as marsSign == saturnSign.
            if (bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Mars) == bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Saturn))
            {
                subjectTags = subjectTags + ("|Eng-Tech");
            }
            // Saturn in the 4th, 7th or 8th sign counted from Mars.
            if ((int)bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Saturn) == (int)Functions.Expunger12(marsSign + 3) || (int)bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Saturn) == (int)Functions.Expunger12(marsSign + 6) || (int)bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Saturn) == (int)Functions.Expunger12(marsSign + 7))
            {
                subjectTags = subjectTags + ("|Engg");
            }
            // Mars in the 3rd, 7th or 10th sign counted from Saturn. This test and the two above
            // are independent, so one chart can collect all three engineering tags.
            if (marsSign == Functions.Expunger12(saturnSign + 2) || marsSign == Functions.Expunger12(saturnSign + 6) || marsSign == Functions.Expunger12(saturnSign + 9))
            {
                subjectTags = subjectTags + ("|Tech");
            }

            // The Venus test runs only when this Moon test fails, so this if/else-if adds
            // "Arts-Lit" at most once.
            if ((moonSign == 4 || moonSign == 2) && (moonSign == Functions.Expunger12(ascSign + 3) || moonSign == Functions.Expunger12(ascSign + 4)))
            {
                subjectTags = subjectTags + ("|Arts-Lit");
            }
            else if (venusSign == 2 || venusSign == 7 || venusSign == 12)
            {
                if (venusSign == Functions.Expunger12(ascSign + 3) || venusSign == Functions.Expunger12(ascSign + 4))
                {
                    subjectTags = subjectTags + ("|Arts-Lit");
                }
            }
            // The Moon in the 4th, 5th or 9th sign from the ascendant gates both "Med" tests.
            if (moonSign == Functions.Expunger12(ascSign + 3) || moonSign == Functions.Expunger12(ascSign + 4) || moonSign == Functions.Expunger12(ascSign + 8))
            {
                // Fixed sign numbers per planet. If none holds, the nested else-if tries
                // placements relative to Rahu and Ketu, and at most one "Med" is added.
                if (sunSign == 1 || sunSign == 5 || marsSign == 1 || marsSign == 8 || marsSign == 10 || saturnSign == 10 || saturnSign == 11 || saturnSign == 7 || rahuSign == 2 || rahuSign == 11)
                {
                    subjectTags = subjectTags + ("|Med");
                }
                else if (sunSign == rahuSign || sunSign == ketuSign || marsSign == rahuSign || marsSign == ketuSign || sunSign == Functions.Expunger12(rahuSign + 4) || sunSign == Functions.Expunger12(rahuSign + 8) || sunSign == Functions.Expunger12(ketuSign + 4) || sunSign == Functions.Expunger12(ketuSign + 8) || marsSign == Functions.Expunger12(rahuSign + 4) || marsSign == Functions.Expunger12(rahuSign + 8) || marsSign == Functions.Expunger12(ketuSign + 4) || marsSign == Functions.Expunger12(ketuSign + 8) || saturnSign == Functions.Expunger12(rahuSign + 4) || saturnSign == Functions.Expunger12(rahuSign + 8))
                {
                    subjectTags = subjectTags + ("|Med");
                }
            }
            // An empty subjectTags still splits into one empty element, so the guard is always
            // true. The loop then runs zero times and an empty string is returned.
            string[] tags = subjectTags.Split('|');

            if (Enumerable.Count<string>(tags) > 0)
            {
                for (int i = 1; i <= Enumerable.Count<string>(tags) - 1; i++)
                {
                    // Example: "|Law|Tech" splits into "", "Law" and "Tech", giving two
                    // paragraphs, each preceded by a break. Trim removes any spaces around a tag
                    // before it is used as a key.
                    educationText = educationText + (Functions.GetEnter(2)) + (Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, "Education", tags[i].Trim()));
                }
            }
            // Empty when no tag was added, and then GetEduProf's text gains nothing from this
            // method.
            return educationText;
        }

        /// <summary>
        /// True as soon as any of the three lord pairs is conjunct, or the second lord is seventh
        /// counted from the first. The checks run in order and stop at the first match.
        /// </summary>
        private bool VidyaYoga()
        {
            // All four lords are looked up before any test, even when the first pair already
            // matches.
            var lord1 = APer.BaseAstro.GetHouseLord(HoroCalc.House.First);
            var lord2 = APer.BaseAstro.GetHouseLord(HoroCalc.House.Second);
            var lord4 = APer.BaseAstro.GetHouseLord(HoroCalc.House.Fourth);
            var lord5 = APer.BaseAstro.GetHouseLord(HoroCalc.House.Fifth);
            var bAstro = APer.BaseAstro;
            // Fourth and fifth lords: either a conjunction or the seventh-house relation between
            // them is enough.
            if (bAstro.IsPlanetInConjunction(lord4, lord5) || bAstro.IsPlanetInHouseCountingFromPlanet(lord4, lord5, (int)HoroCalc.House.Seventh))
            {
                return true;
            }

            // First and fifth lords, tested the same way.
            if (bAstro.IsPlanetInConjunction(lord1, lord5) || bAstro.IsPlanetInHouseCountingFromPlanet(lord1, lord5, (int)HoroCalc.House.Seventh))
            {
                return true;
            }

            // Second and fourth lords, tested the same way.
            if (bAstro.IsPlanetInConjunction(lord2, lord4) || bAstro.IsPlanetInHouseCountingFromPlanet(lord2, lord4, (int)HoroCalc.House.Seventh))
            {
                return true;
            }

            // False only when all three pairs fail both tests.
            return false;
        }
        /// <summary>
        /// A close Sun–Mercury conjunction, 10 degrees or less apart in the same sign, returns 0
        /// and so suppresses the paragraph. Otherwise Mercury in Gemini, Leo or Virgo returns the
        /// code used as a text-key suffix.
        /// </summary>
        private int BudhAdityaYoga()
        {
            var bAstro = APer.BaseAstro;
            // Same sign is required first, so planets close in degrees but in neighbouring signs
            // do not suppress the paragraph. Example: Sun at 12 and Mercury at 20 in one sign
            // differ by 8, which returns 0.
            if (bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Sun) == bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Mercury) && Math.Abs(bAstro.GetPlanetPos(HoroCalc.PlanetEnu.Sun) - bAstro.GetPlanetPos(HoroCalc.PlanetEnu.Mercury)) <= 10)
            {
                return 0;
            }
            else if (bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Mercury) == HoroCalc.Sign.Gemini)
            {
                // For Mercury in Gemini, Leo or Virgo and not close to the Sun, the number
                // returned becomes the key suffix, for example "BudhAdiYoga3".
                return 3;
            }
            else if (bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Mercury) == HoroCalc.Sign.Leo)
            {
                return 5;
            }
            else if (bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Mercury) == HoroCalc.Sign.Virgo)
            {
                return 6;
            }
            // Mercury in any other sign returns 0, and GetEduProf adds no paragraph.
            return 0;

        }
        /// <summary>
        /// Gives 5 unless the planet's derived part falls at offset 2, 5 or 11 from cvl.
        /// </summary>
        public int GetCVLPosScore(int cvl, double pPos)
        {
            // s is the part GetCVP derives from the planet's position, a number from 1 to 12.
            var s = GetCVP(pPos);
            // Example: cvl 7 gives offsets 9, 12 and 18 wrapped to 6, so a part of 6, 9 or 12
            // scores 0 and anything else scores 5.
            if (s == Functions.Expunger12(cvl + 2) || s == Functions.Expunger12(cvl + 5) || s == Functions.Expunger12(cvl + 11))
            {
                return 0;
            }
            else return 5;

        }
        /// <summary>
        /// Divides the degree by 1.25, wraps it within 30, adds one and wraps to 1..12, then adds 4
        /// for odd signs or 3 for even ones and wraps to 1..12 again.
        /// </summary>
        private int GetCVP(double pPos)
        {
            int s;
            // Parity comes from the sign of pPos itself, as computed by GetSign, not from the
            // ascendant or from Mercury.
            if ((int)APer.BaseAstro.GetSign(pPos) % 2 == 1)
            {
                // Taking Expunger as reduction modulo 30: 100° gives 100 / 1.25 = 80, reduced to
                // 20, and 20 + 1 = 21 wraps to 9. An odd sign then gives 13, wrapped to 1; an even
                // sign gives 12.
                s = (int)Functions.Expunger12((int)(Functions.Expunger(pPos / 1.25, 30)) + 1);
                s = (int)Functions.Expunger12(s + 4);
            }
            else
            {
                s = (int)Functions.Expunger12((int)(Functions.Expunger(pPos / 1.25, 30)) + 1);
                s = (int)Functions.Expunger12(s + 3);
            }
            // Always a number from 1 to 12, matching the range of the offsets it is compared with
            // in GetCVLPosScore.
            return s;

        }
        /// <summary>
        /// Each per-sign table below gives 5 when the relevant planet sits in one of the listed
        /// signs for that ascendant, and 0 otherwise, including when the ascendant matches no
        /// branch.
        /// </summary>
        private int GetAscLordScore(HoroCalc.Sign rashi)
        {
            // Starts at 0 and rises to 5 at most, because only one branch of the chain runs and
            // each adds 5 once.
            var res = 0;
            var bAstro = APer.BaseAstro;
            // lord holds the sign occupied by the lord of the ascendant's sign, not a planet.
            var lord = bAstro.GetPlanetSign(bAstro.GetSignLord(rashi));
            if (rashi == HoroCalc.Sign.Aries)
            {
                // Example: an Aries ascendant with its lord in Leo scores 5; with the lord in
                // Gemini it scores 0.
                if (lord == HoroCalc.Sign.Aries || lord == HoroCalc.Sign.Cancer || lord == HoroCalc.Sign.Leo || lord == HoroCalc.Sign.Scorpio || lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Aquarius)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Taurus)
            {
                if (lord == HoroCalc.Sign.Taurus || lord == HoroCalc.Sign.Gemini || lord == HoroCalc.Sign.Cancer || lord == HoroCalc.Sign.Virgo || lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Pisces)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Gemini)
            {
                if (lord == HoroCalc.Sign.Gemini || lord == HoroCalc.Sign.Virgo || lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Aries)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Cancer)
            {
                if (lord == HoroCalc.Sign.Cancer || lord == HoroCalc.Sign.Leo || lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Scorpio || lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Taurus)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Leo)
            {
                if (lord == HoroCalc.Sign.Leo || lord == HoroCalc.Sign.Virgo || lord == HoroCalc.Sign.Scorpio || lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Aries || lord == HoroCalc.Sign.Taurus || lord == HoroCalc.Sign.Gemini)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Virgo)
            {
                if (lord == HoroCalc.Sign.Virgo || lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Taurus || lord == HoroCalc.Sign.Gemini)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Libra)
            {
                if (lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Gemini || lord == HoroCalc.Sign.Cancer || lord == HoroCalc.Sign.Leo)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Scorpio)
            {
                if (lord == HoroCalc.Sign.Scorpio || lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Gemini || lord == HoroCalc.Sign.Cancer || lord == HoroCalc.Sign.Leo)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Sagittarius)
            {
                if (lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Aries || lord == HoroCalc.Sign.Cancer || lord == HoroCalc.Sign.Leo || lord == HoroCalc.Sign.Virgo || lord == HoroCalc.Sign.Libra)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Capricorn)
            {
                if (lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Aries || lord == HoroCalc.Sign.Taurus || lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Virgo)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Aquarius)
            {
                if (lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Taurus || lord == HoroCalc.Sign.Gemini || lord == HoroCalc.Sign.Virgo || lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Sagittarius)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Pisces)
            {
                if (lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Aries || lord == HoroCalc.Sign.Gemini || lord == HoroCalc.Sign.Cancer || lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Scorpio || lord == HoroCalc.Sign.Capricorn)
                {
                    res += 5;
                }
            }
            // Either 0 or 5, which is added directly into the education score.
            return res;
        }
        /// <summary>
        /// Each branch names its planet directly, so the table pairs a specific planet with each
        /// ascendant instead of looking the lord up.
        /// </summary>
        private int GetAscLord2Score(HoroCalc.Sign rashi)
        {
            // Starts at 0 and, as in the other tables, is raised to 5 at most.
            var res = 0;
            var bAstro = APer.BaseAstro;
            if (rashi == HoroCalc.Sign.Aries)
            {
                // For Aries the planet is Venus. Across the branches the Sun, Mercury, Venus,
                // Mars, Jupiter and Saturn each serve some ascendant, with Mercury used for
                // Taurus, Gemini and Leo. The variable named lord holds that planet's sign.
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Venus);
                if (lord == HoroCalc.Sign.Taurus || lord == HoroCalc.Sign.Cancer || lord == HoroCalc.Sign.Leo || lord == HoroCalc.Sign.Scorpio || lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Capricorn)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Taurus)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Mercury);
                if (lord == HoroCalc.Sign.Gemini || lord == HoroCalc.Sign.Virgo || lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Aquarius)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Gemini)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Mercury);
                if (lord == HoroCalc.Sign.Cancer || lord == HoroCalc.Sign.Virgo || lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Pisces)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Cancer)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Sun);
                if (lord == HoroCalc.Sign.Leo || lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Scorpio || lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Aries)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Leo)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Mercury);
                if (lord == HoroCalc.Sign.Virgo || lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Taurus)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Virgo)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Venus);
                if (lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Taurus || lord == HoroCalc.Sign.Gemini)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Libra)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Mars);
                if (lord == HoroCalc.Sign.Scorpio || lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Leo)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Scorpio)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Jupiter);
                if (lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Aries || lord == HoroCalc.Sign.Cancer || lord == HoroCalc.Sign.Leo || lord == HoroCalc.Sign.Virgo)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Sagittarius)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Saturn);
                if (lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Aries || lord == HoroCalc.Sign.Virgo || lord == HoroCalc.Sign.Libra)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Capricorn)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Saturn);
                if (lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Taurus || lord == HoroCalc.Sign.Gemini || lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Sagittarius)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Aquarius)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Jupiter);
                if (lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Taurus || lord == HoroCalc.Sign.Gemini || lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Scorpio || lord == HoroCalc.Sign.Sagittarius)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Pisces)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Mars);
                if (lord == HoroCalc.Sign.Aries || lord == HoroCalc.Sign.Cancer || lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Scorpio || lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Capricorn)
                {
                    res += 5;
                }
            }
            // Either 0 or 5, added into the education score.
            return res;
        }
        /// <summary>
        /// Same shape as the other tables: one branch per ascendant, a named planet's sign tested
        /// against a list, and 5 on a match. Saturn serves both Libra and Scorpio here, and Jupiter
        /// both Virgo and Sagittarius.
        /// </summary>
        private int GetAscLord4Score(HoroCalc.Sign rashi)
        {
            var res = 0;
            var bAstro = APer.BaseAstro;
            if (rashi == HoroCalc.Sign.Aries)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Moon);
                if (lord == HoroCalc.Sign.Taurus || lord == HoroCalc.Sign.Cancer || lord == HoroCalc.Sign.Leo || lord == HoroCalc.Sign.Scorpio || lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Aquarius)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Taurus)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Sun);
                if (lord == HoroCalc.Sign.Gemini || lord == HoroCalc.Sign.Leo || lord == HoroCalc.Sign.Virgo || lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Aquarius)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Gemini)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Mercury);
                if (lord == HoroCalc.Sign.Gemini || lord == HoroCalc.Sign.Virgo || lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Pisces)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Cancer)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Venus);
                if (lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Taurus)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Leo)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Mars);
                if (lord == HoroCalc.Sign.Leo || lord == HoroCalc.Sign.Scorpio || lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Aries)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Virgo)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Jupiter);
                if (lord == HoroCalc.Sign.Virgo || lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Aries || lord == HoroCalc.Sign.Taurus || lord == HoroCalc.Sign.Gemini)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Libra)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Saturn);
                if (lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Taurus || lord == HoroCalc.Sign.Gemini)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Scorpio)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Saturn);
                if (lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Gemini)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Sagittarius)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Jupiter);
                if (lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Aries || lord == HoroCalc.Sign.Cancer || lord == HoroCalc.Sign.Leo || lord == HoroCalc.Sign.Virgo)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Capricorn)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Mars);
                if (lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Aries || lord == HoroCalc.Sign.Taurus || lord == HoroCalc.Sign.Leo || lord == HoroCalc.Sign.Scorpio)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Aquarius)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Venus);
                if (lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Taurus || lord == HoroCalc.Sign.Gemini || lord == HoroCalc.Sign.Virgo || lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Sagittarius)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Pisces)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Mercury);
                if (lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Gemini || lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Sagittarius)
                {
                    res += 5;
                }
            }
            return res;
        }
        /// <summary>
        /// Mars serves Cancer, Leo and Sagittarius here, and Mercury serves Taurus, Aquarius and
        /// Pisces; each branch has its own sign list even when the planet repeats.
        /// </summary>
        private int GetAscLord5Score(HoroCalc.Sign rashi)
        {
            var res = 0;
            var bAstro = APer.BaseAstro;
            if (rashi == HoroCalc.Sign.Aries)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Sun);
                if (lord == HoroCalc.Sign.Aries || lord == HoroCalc.Sign.Cancer || lord == HoroCalc.Sign.Leo || lord == HoroCalc.Sign.Scorpio || lord == HoroCalc.Sign.Sagittarius)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Taurus)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Mercury);
                if (lord == HoroCalc.Sign.Taurus || lord == HoroCalc.Sign.Gemini || lord == HoroCalc.Sign.Leo || lord == HoroCalc.Sign.Virgo || lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Aquarius)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Gemini)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Venus);
                if (lord == HoroCalc.Sign.Gemini || lord == HoroCalc.Sign.Cancer || lord == HoroCalc.Sign.Virgo || lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Pisces)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Cancer)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Mars);
                if (lord == HoroCalc.Sign.Cancer || lord == HoroCalc.Sign.Leo || lord == HoroCalc.Sign.Scorpio || lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Aries)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Leo)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Mars);
                if (lord == HoroCalc.Sign.Leo || lord == HoroCalc.Sign.Scorpio || lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Aries)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Virgo)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Saturn);
                if (lord == HoroCalc.Sign.Virgo || lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Aries || lord == HoroCalc.Sign.Taurus)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Libra)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Moon);
                if (lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Taurus || lord == HoroCalc.Sign.Gemini)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Scorpio)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Jupiter);
                if (lord == HoroCalc.Sign.Scorpio || lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Gemini || lord == HoroCalc.Sign.Cancer || lord == HoroCalc.Sign.Leo)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Sagittarius)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Mars);
                if (lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Aries || lord == HoroCalc.Sign.Cancer || lord == HoroCalc.Sign.Leo)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Capricorn)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Venus);
                if (lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Taurus || lord == HoroCalc.Sign.Virgo || lord == HoroCalc.Sign.Libra)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Aquarius)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Mercury);
                if (lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Taurus || lord == HoroCalc.Sign.Gemini || lord == HoroCalc.Sign.Virgo || lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Sagittarius)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Pisces)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Mercury);
                if (lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Gemini || lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Sagittarius)
                {
                    res += 5;
                }
            }
            return res;

        }
        /// <summary>
        /// Jupiter serves Aries and Cancer, Saturn serves Taurus and Gemini, and Mercury serves
        /// Libra and Capricorn in this table.
        /// </summary>
        private int GetAscLord9Score(HoroCalc.Sign rashi)
        {
            var res = 0;
            var bAstro = APer.BaseAstro;
            if (rashi == HoroCalc.Sign.Aries)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Jupiter);
                if (lord == HoroCalc.Sign.Aries || lord == HoroCalc.Sign.Taurus || lord == HoroCalc.Sign.Cancer || lord == HoroCalc.Sign.Leo || lord == HoroCalc.Sign.Scorpio || lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Aquarius)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Taurus)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Saturn);
                if (lord == HoroCalc.Sign.Taurus || lord == HoroCalc.Sign.Gemini || lord == HoroCalc.Sign.Virgo || lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Pisces)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Gemini)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Saturn);
                if (lord == HoroCalc.Sign.Gemini || lord == HoroCalc.Sign.Virgo || lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Taurus || lord == HoroCalc.Sign.Aries)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Cancer)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Jupiter);
                if (lord == HoroCalc.Sign.Cancer || lord == HoroCalc.Sign.Leo || lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Scorpio || lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Aries || lord == HoroCalc.Sign.Taurus)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Leo)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Mars);
                if (lord == HoroCalc.Sign.Leo || lord == HoroCalc.Sign.Scorpio || lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Aries)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Virgo)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Venus);
                if (lord == HoroCalc.Sign.Virgo || lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Taurus || lord == HoroCalc.Sign.Gemini)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Libra)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Mercury);
                if (lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Taurus || lord == HoroCalc.Sign.Gemini || lord == HoroCalc.Sign.Leo)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Scorpio)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Moon);
                if (lord == HoroCalc.Sign.Scorpio || lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Cancer || lord == HoroCalc.Sign.Leo)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Sagittarius)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Sun);
                if (lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Aries || lord == HoroCalc.Sign.Cancer || lord == HoroCalc.Sign.Leo || lord == HoroCalc.Sign.Virgo || lord == HoroCalc.Sign.Libra)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Capricorn)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Mercury);
                if (lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Taurus || lord == HoroCalc.Sign.Leo || lord == HoroCalc.Sign.Virgo || lord == HoroCalc.Sign.Libra)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Aquarius)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Venus);
                if (lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Taurus || lord == HoroCalc.Sign.Gemini || lord == HoroCalc.Sign.Virgo || lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Sagittarius)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Pisces)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Mars);
                if (lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Aries || lord == HoroCalc.Sign.Cancer || lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Scorpio || lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Capricorn)
                {
                    res += 5;
                }
            }
            return res;

        }
        /// <summary>
        /// The planet changes per ascendant as in the other tables: Saturn for Aries and Taurus,
        /// Mercury for Virgo and Sagittarius, and Venus for Leo and Capricorn.
        /// </summary>
        private int GetAscLord10Score(HoroCalc.Sign rashi)
        {
            var res = 0;
            var bAstro = APer.BaseAstro;
            if (rashi == HoroCalc.Sign.Aries)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Saturn);
                if (lord == HoroCalc.Sign.Aries || lord == HoroCalc.Sign.Taurus || lord == HoroCalc.Sign.Gemini || lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Aquarius)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Taurus)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Saturn);
                if (lord == HoroCalc.Sign.Taurus || lord == HoroCalc.Sign.Gemini || lord == HoroCalc.Sign.Virgo || lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Pisces)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Gemini)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Jupiter);
                if (lord == HoroCalc.Sign.Gemini || lord == HoroCalc.Sign.Cancer || lord == HoroCalc.Sign.Virgo || lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Pisces)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Cancer)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Mars);
                if (lord == HoroCalc.Sign.Cancer || lord == HoroCalc.Sign.Leo || lord == HoroCalc.Sign.Virgo || lord == HoroCalc.Sign.Scorpio || lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Aries)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Leo)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Venus);
                if (lord == HoroCalc.Sign.Leo || lord == HoroCalc.Sign.Virgo || lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Taurus || lord == HoroCalc.Sign.Gemini)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Virgo)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Mercury);
                if (lord == HoroCalc.Sign.Virgo || lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Taurus || lord == HoroCalc.Sign.Gemini)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Libra)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Moon);
                if (lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Scorpio || lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Taurus || lord == HoroCalc.Sign.Cancer || lord == HoroCalc.Sign.Leo)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Scorpio)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Sun);
                if (lord == HoroCalc.Sign.Scorpio || lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Gemini || lord == HoroCalc.Sign.Cancer || lord == HoroCalc.Sign.Leo)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Sagittarius)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Mercury);
                if (lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Leo || lord == HoroCalc.Sign.Virgo || lord == HoroCalc.Sign.Libra)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Capricorn)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Venus);
                if (lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Taurus || lord == HoroCalc.Sign.Virgo || lord == HoroCalc.Sign.Libra)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Aquarius)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Mars);
                if (lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Scorpio || lord == HoroCalc.Sign.Sagittarius)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Pisces)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Jupiter);
                if (lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Aries || lord == HoroCalc.Sign.Gemini || lord == HoroCalc.Sign.Cancer || lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Scorpio || lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Capricorn)
                {
                    res += 5;
                }
            }
            return res;

        }
        /// <summary>
        /// The Sun serves Taurus and Libra, Mars serves Gemini and Capricorn, and Saturn serves
        /// Aries and Pisces here. The list for a branch need not include the ascendant's own sign.
        /// </summary>
        private int GetAscLord11Score(HoroCalc.Sign rashi)
        {
            var res = 0;
            var bAstro = APer.BaseAstro;
            if (rashi == HoroCalc.Sign.Aries)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Saturn);
                if (lord == HoroCalc.Sign.Aries || lord == HoroCalc.Sign.Taurus || lord == HoroCalc.Sign.Gemini || lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Aquarius)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Taurus)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Sun);
                if (lord == HoroCalc.Sign.Taurus || lord == HoroCalc.Sign.Gemini || lord == HoroCalc.Sign.Leo || lord == HoroCalc.Sign.Virgo || lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Pisces)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Gemini)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Mars);
                if (lord == HoroCalc.Sign.Cancer || lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Aries)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Cancer)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Venus);
                if (lord == HoroCalc.Sign.Cancer || lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Taurus)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Leo)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Mercury);
                if (lord == HoroCalc.Sign.Leo || lord == HoroCalc.Sign.Virgo || lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Taurus || lord == HoroCalc.Sign.Gemini)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Virgo)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Moon);
                if (lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Taurus || lord == HoroCalc.Sign.Gemini || lord == HoroCalc.Sign.Cancer)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Libra)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Sun);
                if (lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Scorpio || lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Taurus || lord == HoroCalc.Sign.Gemini || lord == HoroCalc.Sign.Cancer || lord == HoroCalc.Sign.Leo)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Scorpio)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Mercury);
                if (lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Gemini || lord == HoroCalc.Sign.Leo || lord == HoroCalc.Sign.Virgo)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Sagittarius)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Venus);
                if (lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Capricorn || lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Cancer || lord == HoroCalc.Sign.Leo || lord == HoroCalc.Sign.Virgo || lord == HoroCalc.Sign.Libra)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Capricorn)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Mars);
                if (lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Taurus || lord == HoroCalc.Sign.Gemini || lord == HoroCalc.Sign.Virgo || lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Scorpio || lord == HoroCalc.Sign.Sagittarius)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Aquarius)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Jupiter);
                if (lord == HoroCalc.Sign.Aquarius || lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Gemini || lord == HoroCalc.Sign.Virgo || lord == HoroCalc.Sign.Scorpio || lord == HoroCalc.Sign.Sagittarius)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Pisces)
            {
                var lord = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Saturn);
                if (lord == HoroCalc.Sign.Pisces || lord == HoroCalc.Sign.Aries || lord == HoroCalc.Sign.Gemini || lord == HoroCalc.Sign.Libra || lord == HoroCalc.Sign.Sagittarius || lord == HoroCalc.Sign.Capricorn)
                {
                    res += 5;
                }
            }
            return res;
        }
        /// <summary>
        /// The rashi parameter is unused. The score comes from the sign of Mercury's nakshatra
        /// lord: 0 when it is 6th, 8th or 12th from the ascendant, otherwise 5.
        /// </summary>
        private int GetNakLordScore(HoroCalc.Sign rashi)
        {
            var res = 0;
            var bAstro = APer.BaseAstro;
            // lord is a planet: the lord of the nakshatra that Mercury occupies.
            var lord = bAstro.GetNakshatraLord(bAstro.GetPlanetNakshatra(HoroCalc.PlanetEnu.Mercury));
            int ascSign = (int)bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Ascendant);
            int nakLordSign = (int)bAstro.GetPlanetSign(lord);
            // Example: ascendant 3 gives offsets 8, 10 and 14 wrapped to 2, so a lord in sign 2, 8
            // or 10 scores 0.
            if (nakLordSign == Functions.Expunger12(ascSign + 5) || nakLordSign == Functions.Expunger12(ascSign + 7) || nakLordSign == Functions.Expunger12(ascSign + 11))
            {
                res = 0;
            }
            else
            {
                res = 5;

            }
            return res;
        }

        /// <summary>
        /// The planet is fixed as the Moon for every ascendant; only the list of signs that score 5
        /// changes from branch to branch.
        /// </summary>
        private int GetMoonScore(HoroCalc.Sign rashi)
        {
            var res = 0;
            var bAstro = APer.BaseAstro;
            var moonSign = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Moon);
            if (rashi == HoroCalc.Sign.Aries)
            {
                if (moonSign == HoroCalc.Sign.Taurus || moonSign == HoroCalc.Sign.Cancer || moonSign == HoroCalc.Sign.Leo || moonSign == HoroCalc.Sign.Scorpio || moonSign == HoroCalc.Sign.Sagittarius || moonSign == HoroCalc.Sign.Aries)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Taurus)
            {
                if (moonSign == HoroCalc.Sign.Taurus || moonSign == HoroCalc.Sign.Gemini || moonSign == HoroCalc.Sign.Leo || moonSign == HoroCalc.Sign.Virgo || moonSign == HoroCalc.Sign.Sagittarius || moonSign == HoroCalc.Sign.Aquarius || moonSign == HoroCalc.Sign.Pisces)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Gemini)
            {
                if (moonSign == HoroCalc.Sign.Gemini || moonSign == HoroCalc.Sign.Cancer || moonSign == HoroCalc.Sign.Virgo || moonSign == HoroCalc.Sign.Libra || moonSign == HoroCalc.Sign.Aquarius || moonSign == HoroCalc.Sign.Pisces)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Cancer)
            {
                if (moonSign == HoroCalc.Sign.Cancer || moonSign == HoroCalc.Sign.Leo || moonSign == HoroCalc.Sign.Libra || moonSign == HoroCalc.Sign.Scorpio || moonSign == HoroCalc.Sign.Aquarius || moonSign == HoroCalc.Sign.Pisces || moonSign == HoroCalc.Sign.Taurus)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Leo)
            {
                if (moonSign == HoroCalc.Sign.Leo || moonSign == HoroCalc.Sign.Virgo || moonSign == HoroCalc.Sign.Scorpio || moonSign == HoroCalc.Sign.Sagittarius || moonSign == HoroCalc.Sign.Pisces || moonSign == HoroCalc.Sign.Taurus || moonSign == HoroCalc.Sign.Gemini)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Virgo)
            {
                if (moonSign == HoroCalc.Sign.Virgo || moonSign == HoroCalc.Sign.Libra || moonSign == HoroCalc.Sign.Sagittarius || moonSign == HoroCalc.Sign.Taurus || moonSign == HoroCalc.Sign.Gemini || moonSign == HoroCalc.Sign.Cancer)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Libra)
            {
                if (moonSign == HoroCalc.Sign.Libra || moonSign == HoroCalc.Sign.Scorpio || moonSign == HoroCalc.Sign.Aquarius || moonSign == HoroCalc.Sign.Taurus || moonSign == HoroCalc.Sign.Gemini || moonSign == HoroCalc.Sign.Cancer || moonSign == HoroCalc.Sign.Leo)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Scorpio)
            {
                if (moonSign == HoroCalc.Sign.Scorpio || moonSign == HoroCalc.Sign.Sagittarius || moonSign == HoroCalc.Sign.Aquarius || moonSign == HoroCalc.Sign.Pisces || moonSign == HoroCalc.Sign.Gemini || moonSign == HoroCalc.Sign.Cancer || moonSign == HoroCalc.Sign.Leo || moonSign == HoroCalc.Sign.Virgo)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Sagittarius)
            {
                if (moonSign == HoroCalc.Sign.Pisces || moonSign == HoroCalc.Sign.Cancer || moonSign == HoroCalc.Sign.Leo || moonSign == HoroCalc.Sign.Virgo || moonSign == HoroCalc.Sign.Libra)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Capricorn)
            {
                if (moonSign == HoroCalc.Sign.Aquarius || moonSign == HoroCalc.Sign.Taurus || moonSign == HoroCalc.Sign.Leo || moonSign == HoroCalc.Sign.Virgo || moonSign == HoroCalc.Sign.Libra || moonSign == HoroCalc.Sign.Scorpio)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Aquarius)
            {
                if (moonSign == HoroCalc.Sign.Pisces || moonSign == HoroCalc.Sign.Taurus || moonSign == HoroCalc.Sign.Gemini || moonSign == HoroCalc.Sign.Virgo || moonSign == HoroCalc.Sign.Libra || moonSign == HoroCalc.Sign.Scorpio || moonSign == HoroCalc.Sign.Sagittarius)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Pisces)
            {
                if (moonSign == HoroCalc.Sign.Pisces || moonSign == HoroCalc.Sign.Gemini || moonSign == HoroCalc.Sign.Cancer || moonSign == HoroCalc.Sign.Libra || moonSign == HoroCalc.Sign.Scorpio || moonSign == HoroCalc.Sign.Sagittarius)
                {
                    res += 5;
                }
            }
            return res;
        }
        /// <summary>
        /// The planet is fixed as Venus for every ascendant. A rashi that matches no branch leaves
        /// the result at 0.
        /// </summary>
        private int GetVenusScore(HoroCalc.Sign rashi)
        {
            var res = 0;
            var bAstro = APer.BaseAstro;
            var venusSign = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Venus);
            if (rashi == HoroCalc.Sign.Aries)
            {
                if (venusSign == HoroCalc.Sign.Taurus || venusSign == HoroCalc.Sign.Sagittarius || venusSign == HoroCalc.Sign.Capricorn || venusSign == HoroCalc.Sign.Aquarius)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Taurus)
            {
                if (venusSign == HoroCalc.Sign.Taurus || venusSign == HoroCalc.Sign.Gemini || venusSign == HoroCalc.Sign.Virgo || venusSign == HoroCalc.Sign.Sagittarius || venusSign == HoroCalc.Sign.Capricorn || venusSign == HoroCalc.Sign.Aquarius || venusSign == HoroCalc.Sign.Pisces)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Gemini)
            {
                if (venusSign == HoroCalc.Sign.Gemini || venusSign == HoroCalc.Sign.Virgo || venusSign == HoroCalc.Sign.Libra || venusSign == HoroCalc.Sign.Capricorn || venusSign == HoroCalc.Sign.Aquarius || venusSign == HoroCalc.Sign.Pisces)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Cancer)
            {
                if (venusSign == HoroCalc.Sign.Libra || venusSign == HoroCalc.Sign.Scorpio || venusSign == HoroCalc.Sign.Aquarius || venusSign == HoroCalc.Sign.Pisces || venusSign == HoroCalc.Sign.Taurus)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Leo)
            {
                if (venusSign == HoroCalc.Sign.Virgo || venusSign == HoroCalc.Sign.Sagittarius || venusSign == HoroCalc.Sign.Pisces || venusSign == HoroCalc.Sign.Taurus || venusSign == HoroCalc.Sign.Gemini)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Virgo)
            {
                if (venusSign == HoroCalc.Sign.Virgo || venusSign == HoroCalc.Sign.Libra || venusSign == HoroCalc.Sign.Sagittarius || venusSign == HoroCalc.Sign.Capricorn || venusSign == HoroCalc.Sign.Taurus || venusSign == HoroCalc.Sign.Gemini)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Libra)
            {
                if (venusSign == HoroCalc.Sign.Libra || venusSign == HoroCalc.Sign.Capricorn || venusSign == HoroCalc.Sign.Aquarius || venusSign == HoroCalc.Sign.Taurus || venusSign == HoroCalc.Sign.Gemini)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Scorpio)
            {
                if (venusSign == HoroCalc.Sign.Sagittarius || venusSign == HoroCalc.Sign.Aquarius || venusSign == HoroCalc.Sign.Pisces || venusSign == HoroCalc.Sign.Gemini || venusSign == HoroCalc.Sign.Virgo)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Sagittarius)
            {
                if (venusSign == HoroCalc.Sign.Sagittarius || venusSign == HoroCalc.Sign.Capricorn || venusSign == HoroCalc.Sign.Pisces || venusSign == HoroCalc.Sign.Virgo)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Capricorn)
            {
                if (venusSign == HoroCalc.Sign.Capricorn || venusSign == HoroCalc.Sign.Aquarius || venusSign == HoroCalc.Sign.Taurus || venusSign == HoroCalc.Sign.Virgo || venusSign == HoroCalc.Sign.Libra)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Aquarius)
            {
                if (venusSign == HoroCalc.Sign.Aquarius || venusSign == HoroCalc.Sign.Pisces || venusSign == HoroCalc.Sign.Taurus || venusSign == HoroCalc.Sign.Gemini || venusSign == HoroCalc.Sign.Virgo || venusSign == HoroCalc.Sign.Libra || venusSign == HoroCalc.Sign.Sagittarius)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Pisces)
            {
                // Pisces is listed twice; the duplicate has no effect.
                if (venusSign == HoroCalc.Sign.Pisces || venusSign == HoroCalc.Sign.Gemini || venusSign == HoroCalc.Sign.Libra || venusSign == HoroCalc.Sign.Sagittarius || venusSign == HoroCalc.Sign.Pisces)
                {
                    res += 5;
                }
            }
            return res;

        }
        /// <summary>
        /// The planet is fixed as Jupiter for every ascendant, with one sign list per branch.
        /// </summary>
        private int GetJupiterScore(HoroCalc.Sign rashi)
        {
            var res = 0;
            var bAstro = APer.BaseAstro;
            var jupiterSign = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Jupiter);
            if (rashi == HoroCalc.Sign.Aries)
            {
                if (jupiterSign == HoroCalc.Sign.Aries || jupiterSign == HoroCalc.Sign.Taurus || jupiterSign == HoroCalc.Sign.Cancer || jupiterSign == HoroCalc.Sign.Leo || jupiterSign == HoroCalc.Sign.Scorpio || jupiterSign == HoroCalc.Sign.Sagittarius || jupiterSign == HoroCalc.Sign.Capricorn || jupiterSign == HoroCalc.Sign.Aquarius)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Taurus)
            {
                if (jupiterSign == HoroCalc.Sign.Taurus || jupiterSign == HoroCalc.Sign.Gemini || jupiterSign == HoroCalc.Sign.Leo || jupiterSign == HoroCalc.Sign.Sagittarius || jupiterSign == HoroCalc.Sign.Capricorn || jupiterSign == HoroCalc.Sign.Aquarius || jupiterSign == HoroCalc.Sign.Pisces)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Gemini)
            {
                if (jupiterSign == HoroCalc.Sign.Gemini || jupiterSign == HoroCalc.Sign.Cancer || jupiterSign == HoroCalc.Sign.Virgo || jupiterSign == HoroCalc.Sign.Libra || jupiterSign == HoroCalc.Sign.Capricorn || jupiterSign == HoroCalc.Sign.Aquarius || jupiterSign == HoroCalc.Sign.Pisces || jupiterSign == HoroCalc.Sign.Aries)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Cancer)
            {
                if (jupiterSign == HoroCalc.Sign.Cancer || jupiterSign == HoroCalc.Sign.Leo || jupiterSign == HoroCalc.Sign.Libra || jupiterSign == HoroCalc.Sign.Scorpio || jupiterSign == HoroCalc.Sign.Aquarius || jupiterSign == HoroCalc.Sign.Pisces || jupiterSign == HoroCalc.Sign.Aries || jupiterSign == HoroCalc.Sign.Taurus)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Leo)
            {
                if (jupiterSign == HoroCalc.Sign.Leo || jupiterSign == HoroCalc.Sign.Virgo || jupiterSign == HoroCalc.Sign.Scorpio || jupiterSign == HoroCalc.Sign.Sagittarius || jupiterSign == HoroCalc.Sign.Pisces || jupiterSign == HoroCalc.Sign.Aries || jupiterSign == HoroCalc.Sign.Taurus || jupiterSign == HoroCalc.Sign.Gemini)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Virgo)
            {
                if (jupiterSign == HoroCalc.Sign.Virgo || jupiterSign == HoroCalc.Sign.Libra || jupiterSign == HoroCalc.Sign.Sagittarius || jupiterSign == HoroCalc.Sign.Capricorn || jupiterSign == HoroCalc.Sign.Aries || jupiterSign == HoroCalc.Sign.Taurus || jupiterSign == HoroCalc.Sign.Gemini || jupiterSign == HoroCalc.Sign.Cancer)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Libra)
            {
                if (jupiterSign == HoroCalc.Sign.Libra || jupiterSign == HoroCalc.Sign.Scorpio || jupiterSign == HoroCalc.Sign.Capricorn || jupiterSign == HoroCalc.Sign.Aquarius || jupiterSign == HoroCalc.Sign.Aries || jupiterSign == HoroCalc.Sign.Taurus || jupiterSign == HoroCalc.Sign.Gemini || jupiterSign == HoroCalc.Sign.Cancer)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Scorpio)
            {
                if (jupiterSign == HoroCalc.Sign.Scorpio || jupiterSign == HoroCalc.Sign.Sagittarius || jupiterSign == HoroCalc.Sign.Aquarius || jupiterSign == HoroCalc.Sign.Pisces || jupiterSign == HoroCalc.Sign.Gemini || jupiterSign == HoroCalc.Sign.Cancer || jupiterSign == HoroCalc.Sign.Leo || jupiterSign == HoroCalc.Sign.Virgo)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Sagittarius)
            {
                if (jupiterSign == HoroCalc.Sign.Sagittarius || jupiterSign == HoroCalc.Sign.Capricorn || jupiterSign == HoroCalc.Sign.Pisces || jupiterSign == HoroCalc.Sign.Aries || jupiterSign == HoroCalc.Sign.Cancer || jupiterSign == HoroCalc.Sign.Leo || jupiterSign == HoroCalc.Sign.Virgo || jupiterSign == HoroCalc.Sign.Libra)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Capricorn)
            {
                if (jupiterSign == HoroCalc.Sign.Capricorn || jupiterSign == HoroCalc.Sign.Aquarius || jupiterSign == HoroCalc.Sign.Aries || jupiterSign == HoroCalc.Sign.Taurus || jupiterSign == HoroCalc.Sign.Leo || jupiterSign == HoroCalc.Sign.Virgo || jupiterSign == HoroCalc.Sign.Libra || jupiterSign == HoroCalc.Sign.Scorpio)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Aquarius)
            {
                if (jupiterSign == HoroCalc.Sign.Aquarius || jupiterSign == HoroCalc.Sign.Pisces || jupiterSign == HoroCalc.Sign.Taurus || jupiterSign == HoroCalc.Sign.Gemini || jupiterSign == HoroCalc.Sign.Virgo || jupiterSign == HoroCalc.Sign.Libra || jupiterSign == HoroCalc.Sign.Scorpio || jupiterSign == HoroCalc.Sign.Sagittarius)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Pisces)
            {
                // Pisces appears twice in this list; the second test changes nothing.
                if (jupiterSign == HoroCalc.Sign.Pisces || jupiterSign == HoroCalc.Sign.Aries || jupiterSign == HoroCalc.Sign.Cancer || jupiterSign == HoroCalc.Sign.Libra || jupiterSign == HoroCalc.Sign.Scorpio || jupiterSign == HoroCalc.Sign.Sagittarius || jupiterSign == HoroCalc.Sign.Pisces)
                {
                    res += 5;
                }
            }
            return res;
        }
        /// <summary>
        /// Gemini and Virgo appear in every branch's list, so Mercury in either sign always scores
        /// 5, whatever the ascendant.
        /// </summary>
        private int GetMercuryScore(HoroCalc.Sign rashi)
        {
            var res = 0;
            var bAstro = APer.BaseAstro;
            var mercurySign = bAstro.GetPlanetSign(HoroCalc.PlanetEnu.Mercury);
            if (rashi == HoroCalc.Sign.Aries)
            {
                if (mercurySign == HoroCalc.Sign.Gemini || mercurySign == HoroCalc.Sign.Virgo || mercurySign == HoroCalc.Sign.Taurus || mercurySign == HoroCalc.Sign.Leo || mercurySign == HoroCalc.Sign.Sagittarius || mercurySign == HoroCalc.Sign.Capricorn || mercurySign == HoroCalc.Sign.Cancer)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Taurus)
            {
                if (mercurySign == HoroCalc.Sign.Gemini || mercurySign == HoroCalc.Sign.Virgo || mercurySign == HoroCalc.Sign.Taurus || mercurySign == HoroCalc.Sign.Leo || mercurySign == HoroCalc.Sign.Sagittarius || mercurySign == HoroCalc.Sign.Capricorn || mercurySign == HoroCalc.Sign.Aquarius)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Gemini)
            {
                if (mercurySign == HoroCalc.Sign.Gemini || mercurySign == HoroCalc.Sign.Virgo || mercurySign == HoroCalc.Sign.Libra || mercurySign == HoroCalc.Sign.Capricorn || mercurySign == HoroCalc.Sign.Aquarius || mercurySign == HoroCalc.Sign.Pisces)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Cancer)
            {
                if (mercurySign == HoroCalc.Sign.Gemini || mercurySign == HoroCalc.Sign.Virgo || mercurySign == HoroCalc.Sign.Leo || mercurySign == HoroCalc.Sign.Libra || mercurySign == HoroCalc.Sign.Aquarius || mercurySign == HoroCalc.Sign.Pisces || mercurySign == HoroCalc.Sign.Taurus)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Leo)
            {
                if (mercurySign == HoroCalc.Sign.Gemini || mercurySign == HoroCalc.Sign.Virgo || mercurySign == HoroCalc.Sign.Leo || mercurySign == HoroCalc.Sign.Pisces || mercurySign == HoroCalc.Sign.Taurus || mercurySign == HoroCalc.Sign.Scorpio)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Virgo)
            {
                if (mercurySign == HoroCalc.Sign.Gemini || mercurySign == HoroCalc.Sign.Virgo || mercurySign == HoroCalc.Sign.Libra || mercurySign == HoroCalc.Sign.Sagittarius || mercurySign == HoroCalc.Sign.Capricorn || mercurySign == HoroCalc.Sign.Pisces)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Libra)
            {
                if (mercurySign == HoroCalc.Sign.Gemini || mercurySign == HoroCalc.Sign.Virgo || mercurySign == HoroCalc.Sign.Libra || mercurySign == HoroCalc.Sign.Taurus || mercurySign == HoroCalc.Sign.Capricorn || mercurySign == HoroCalc.Sign.Aquarius)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Scorpio)
            {
                if (mercurySign == HoroCalc.Sign.Gemini || mercurySign == HoroCalc.Sign.Virgo || mercurySign == HoroCalc.Sign.Pisces || mercurySign == HoroCalc.Sign.Leo || mercurySign == HoroCalc.Sign.Sagittarius || mercurySign == HoroCalc.Sign.Aquarius)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Sagittarius)
            {
                if (mercurySign == HoroCalc.Sign.Gemini || mercurySign == HoroCalc.Sign.Virgo || mercurySign == HoroCalc.Sign.Libra || mercurySign == HoroCalc.Sign.Taurus || mercurySign == HoroCalc.Sign.Capricorn || mercurySign == HoroCalc.Sign.Leo || mercurySign == HoroCalc.Sign.Aquarius || mercurySign == HoroCalc.Sign.Aries)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Capricorn)
            {
                if (mercurySign == HoroCalc.Sign.Gemini || mercurySign == HoroCalc.Sign.Virgo || mercurySign == HoroCalc.Sign.Taurus || mercurySign == HoroCalc.Sign.Pisces || mercurySign == HoroCalc.Sign.Sagittarius || mercurySign == HoroCalc.Sign.Capricorn || mercurySign == HoroCalc.Sign.Aquarius || mercurySign == HoroCalc.Sign.Libra)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Aquarius)
            {
                if (mercurySign == HoroCalc.Sign.Gemini || mercurySign == HoroCalc.Sign.Virgo || mercurySign == HoroCalc.Sign.Taurus || mercurySign == HoroCalc.Sign.Pisces || mercurySign == HoroCalc.Sign.Sagittarius || mercurySign == HoroCalc.Sign.Capricorn || mercurySign == HoroCalc.Sign.Aquarius || mercurySign == HoroCalc.Sign.Libra)
                {
                    res += 5;
                }
            }
            else if (rashi == HoroCalc.Sign.Pisces)
            {
                if (mercurySign == HoroCalc.Sign.Gemini || mercurySign == HoroCalc.Sign.Virgo || mercurySign == HoroCalc.Sign.Pisces || mercurySign == HoroCalc.Sign.Libra || mercurySign == HoroCalc.Sign.Sagittarius || mercurySign == HoroCalc.Sign.Capricorn)
                {
                    res += 5;
                }
            }
            // Either 0 or 5, like every other table score.
            return res;
        }
        /// <summary>
        /// The opening text comes from the Prediction topic under the "SUNSIGNBASED" group, keyed
        /// by the Sun's sign name.
        /// </summary>
        private string GetHealth()
        {
            // s names the text group, not the result; the health text itself is built in
            // healthText.
            string s = "SUNSIGNBASED";
            string healthText;

            var sunSign = APer.BaseAstro.GetPlanetSign(HoroCalc.PlanetEnu.Sun);
            // The key is the Sun sign's enum name, for example "Leo" for the Leo member, so every
            // sign needs an entry in this group.
            healthText = Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, s, sunSign.ToString());

            // The lists store planet enum numbers, so they can be appended straight onto the text
            // keys below.
            List<int> ascAspectPlanets = new List<int>();
            List<int> moonAspectPlanets = new List<int>();
            List<int> sunAspectPlanets = new List<int>();
            // This loop runs Sun through Ketu, so it includes the Ascendant only if the enum
            // places it in that range; the inequality guards skip self-comparisons. Each of the
            // three lists records the planets in the 2/12 or 6/8 aspects (SemiSextile, Quincunx) to the ascendant,
            // the Moon and the Sun.
            for (HoroCalc.PlanetEnu p = HoroCalc.PlanetEnu.Sun; p <= HoroCalc.PlanetEnu.Ketu; p++)
            {
                if (p != HoroCalc.PlanetEnu.Ascendant)
                {
                    // Only SemiSextile and Quincunx are collected; every other result, None
                    // included, is ignored.
                    var ast = APer.BaseAstro.GetPlanetAspectDegree(HoroCalc.PlanetEnu.Ascendant, p);
                    if (ast == HoroCalc.AspectDegree.SemiSextile || ast == HoroCalc.AspectDegree.Quincunx)
                    {
                        ascAspectPlanets.Add((int)p);
                    }
                }
                if (p != HoroCalc.PlanetEnu.Moon)
                {
                    var ast = APer.BaseAstro.GetPlanetAspectDegree(HoroCalc.PlanetEnu.Moon, p);
                    if (ast == HoroCalc.AspectDegree.SemiSextile || ast == HoroCalc.AspectDegree.Quincunx)
                    {
                        moonAspectPlanets.Add((int)p);
                    }
                }
                if (p != HoroCalc.PlanetEnu.Sun)
                {
                    var ast = APer.BaseAstro.GetPlanetAspectDegree(HoroCalc.PlanetEnu.Sun, p);
                    if (ast == HoroCalc.AspectDegree.SemiSextile || ast == HoroCalc.AspectDegree.Quincunx)
                    {
                        sunAspectPlanets.Add((int)p);
                    }
                }
            }

            // "NA" is added only when all three lists are empty. Otherwise one paragraph is added
            // per listed planet, keyed by its enum number.
            if (ascAspectPlanets.Count == 0 && moonAspectPlanets.Count == 0 && sunAspectPlanets.Count == 0)
            {
                // The "NA" paragraph follows the Sun-sign paragraph only when no planet is in
                // either aspect to any of the three points.
                healthText = healthText + (Functions.GetEnter(2)) + (Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, "Health", "NA"));
            }

            if (ascAspectPlanets.Count > 0)
            {
                foreach (int p in ascAspectPlanets)
                {
                    // Example: if the planet with enum number 5 is in one of these aspects to the
                    // ascendant, the key is "ASC5". Entries come in enum order because the loop
                    // runs upward.
                    healthText = healthText + Functions.GetEnter(2) + Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, "Health", "ASC" + p.ToString());
                }
            }
            if (moonAspectPlanets.Count > 0)
            {
                foreach (int p in moonAspectPlanets)
                {
                    // Moon paragraphs follow all ascendant paragraphs, whichever planet came first
                    // in the loop.
                    healthText = healthText + Functions.GetEnter(2) + Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, "Health", "MOON" + p.ToString());
                }
            }
            if (sunAspectPlanets.Count > 0)
            {
                foreach (int p in sunAspectPlanets)
                {
                    // Sun paragraphs come after the Moon ones. A planet in aspect to several of
                    // the three points gets one paragraph per point.
                    healthText = healthText + Functions.GetEnter(2) + Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, "Health", "SUN" + p.ToString());
                }
            }

            // Adds a paragraph for every sign aspected by both Mars and Saturn, keyed by the
            // sign's enum number.
            for (HoroCalc.Sign p = HoroCalc.Sign.Aries; p <= HoroCalc.Sign.Pisces; p++)
            {
                // Tests every sign from Aries to Pisces; a sign adds a paragraph only when both
                // Mars and Saturn aspect it.
                if (APer.BaseAstro.IsPlanetAspecting(HoroCalc.PlanetEnu.Mars, p) && APer.BaseAstro.IsPlanetAspecting(HoroCalc.PlanetEnu.Saturn, p))
                {
                    // The key uses the sign's enum number, for example "SIGN1" if Aries has the
                    // value 1.
                    healthText = healthText + Functions.GetEnter(2) + Val(KundaliSuperApp.Langs.Preds.AstroTopic.Prediction, "Health", "SIGN" + ((int)p).ToString());
                }
            }

            // Always starts with the Sun-sign paragraph, followed by zero or more aspect and sign
            // paragraphs, each after a blank-line break.
            return healthText;
        }

    }
}
