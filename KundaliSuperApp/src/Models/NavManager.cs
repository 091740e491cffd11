/*
 * Maps each app section to a two-level table of menu topics: an outer group key, then topic keys
 * paired with route paths. Setting Section, or constructing the class, picks that section's table
 * into CurrentTopics. It also rebuilds TopicKeyList as a flat map of every topic key to its route
 * across all groups. The per-section tables are public settable properties filled by their
 * initializers, so any change to them takes effect the next time that section is selected.
 */
using System.Collections.Generic;

namespace KundaliSuperApp.Models
{
    public class NavManager
    {
        /// <summary>
        /// Explicit values 1 to 9; each named value has a branch in SetTopic.
        /// </summary>
        public enum Sections
        {
            Horoscope = 1,
            VarshaHoro = 2,
            Matching = 3,
            HousePreds = 4,
            AspectsPreds = 5,
            Daily = 6,
            Dashas = 7,
            VarshaPreds = 8,
            Gemstones = 9,
        }
        /// <summary>
        /// The setter calls SetTopic on every assignment, even when the value is unchanged, so
        /// TopicKeyList is rebuilt each time.
        /// </summary>
        public Sections Section
        {
            get
            {
                return _section;
            }
            set
            {
                _section = value;
                SetTopic(_section);
            }
        }
        /// <summary>
        /// Holds a reference to one of the section dictionaries, not a copy, so changes made
        /// through it change that section's table too.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> CurrentTopics { get; set; }

        /// <summary>
        /// Flattened view with the group level removed. For Horoscope it holds 7 + 5 + 2 + 6 = 20
        /// entries, for example "horoscope.ghatak" to "/horoscope/ghatak".
        /// </summary>
        public Dictionary<string, string> TopicKeyList { get; set; }

        /// <summary>
        /// Four groups: basics with 7 topics, kundlis with 5, relats with 2 and planets with 6.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> Horoscopes { get; set; } = new Dictionary<string, Dictionary<string, string>>
        {
            {
                "horoscope.basics",
                new Dictionary<string, string>
                {
                    { "horoscope.information", "/horoscope/birthdetails" },
                    { "horoscope.avakahada", "/horoscope/avkahadaChakra" },
                    { "horoscope.ghatak", "/horoscope/ghatak" },
                    { "horoscope.favorable", "/horoscope/favorable" },
                    { "horoscope.planetary", "/horoscope/planetaryPositions" },
                    { "horoscope.bhavaTable", "/horoscope/bhavatable" },
                    { "horoscope.sudarshanChakra", "/horoscope/sudarshan" },
                }
            },
            {
                "horoscope.kundlis",
                new Dictionary<string, string>
                {
                    { "horoscope.lagnaKundli", "/horoscope/lagnakundli" },
                    { "horoscope.bhavaChalit", "/horoscope/bhavachalit" },
                    { "horoscope.chandraKundli", "/horoscope/moonkundli" },
                    { "horoscope.suryaKundli", "/horoscope/sunkundli" },
                    { "horoscope.sodashvarga", "/horoscope/shodashvarga" },
                }
            },
            {
                "horoscope.relats",
                new Dictionary<string, string>
                {
                    { "horoscope.planetConj", "/horoscope/conjunct" },
                    { "horoscope.paraAsp", "/horoscope/parashari" },
                }
            },
            {
                "horoscope.planets",
                new Dictionary<string, string>
                {
                    { "horoscope.plaAva", "/horoscope/avasthas" },
                    { "horoscope.plaKaraka", "/horoscope/karakas" },
                    { "horoscope.navTara", "/horoscope/navtarachakra" },
                    { "horoscope.plaRelat", "/horoscope/friendship" },
                    { "horoscope.ashtakvarga", "/horoscope/ashtak" },
                        { "horoscope.shadbala", "/horoscope/shadbala" },
                }
            },
        };

        /// <summary>
        /// One group of 14 topics: the twelve houses, the first of which routes to
        /// ".../houses/index", and then planets in signs and the subplanets page.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> HousePreds { get; set; } = new Dictionary<string, Dictionary<string, string>>
        {
            {
                "houses.housePreds",
                new Dictionary<string, string>
                {
                    { "houses.firstHouse", "/horoscope/houses/index" },
                    { "houses.secondHouse", "/horoscope/houses/house2" },
                    { "houses.thirdHouse", "/horoscope/houses/house3" },
                    { "houses.fourthHouse", "/horoscope/houses/house4" },
                    { "houses.fifthHouse", "/horoscope/houses/house5" },
                    { "houses.sixthHouse", "/horoscope/houses/house6" },
                    { "houses.seventhHouse", "/horoscope/houses/house7" },
                    { "houses.eigthHouse", "/horoscope/houses/house8" },
                    { "houses.ninthHouse", "/horoscope/houses/house9" },
                    { "houses.tenthHouse", "/horoscope/houses/house10" },
                    { "houses.eleventhHouse", "/horoscope/houses/house11" },
                    { "houses.twelfthHouse", "/horoscope/houses/house12" },
                    { "houses.plaInSign", "/horoscope/houses/planetsinsigns" },
                    { "houses.upagrahas", "/horoscope/houses/subplanets" },
                }
            },
        };

        /// <summary>
        /// A single group with a single topic, so this section flattens to one route.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> AspectPreds { get; set; } = new Dictionary<string, Dictionary<string, string>>
        {
            {
                "aspects.conjAsp",
                new Dictionary<string, string>
                {
                    { "aspects.plaConjAsp", "/horoscope/drishtifala/index" },
                }
            },
        };

        /// <summary>
        /// One group of five daily pages.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> Daily { get; set; } = new Dictionary<string, Dictionary<string, string>>
        {
            {
                "daily.dailyAstro",
                new Dictionary<string, string>
                {
                    { "daily.panchang", "/daily/panchang" },
                    { "daily.rashifala", "/daily/rashifala" },
                    { "daily.chogadia", "/daily/chogadia" },
                    { "daily.horas", "/daily/dailyhora" },
                    { "daily.rahukaal", "/daily/rahukaal" },
                }
            },
        };



        /// <summary>
        /// One group of three dasha pages, all under "/horoscope/dashas/".
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> Dashas { get; set; } = new Dictionary<string, Dictionary<string, string>>
        {
            {
                "dashas.dashas",
                new Dictionary<string, string>
                {
                    { "dashas.vimshottari", "/horoscope/dashas/vimshottari" },
                    { "dashas.yogini", "/horoscope/dashas/yogini" },
                    { "dashas.shatTrimsha", "/horoscope/dashas/shattrimsha" },
                }
            },
        };

        /// <summary>
        /// One group of seven pages, all under "/matching/kundli/".
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> Matching { get; set; } = new Dictionary<string, Dictionary<string, string>>
        {
            {
                "compatibility.compat",
                new Dictionary<string, string>
                {
                    { "compatibility.basicMale", "/matching/kundli/basicmale" },
                    { "compatibility.basicFemale", "/matching/kundli/basicfemale" },
                    { "compatibility.kundliMale", "/matching/kundli/malekundli" },
                    { "compatibility.kundliFemale", "/matching/kundli/femalekundli" },
                    { "compatibility.kootaScore", "/matching/kundli/koota" },
                    { "compatibility.manglik", "/matching/kundli/manglik" },
                    { "compatibility.kootaAnalysis", "/matching/kundli/analysis" },
                }
            },
        };

        /// <summary>
        /// One group of six pages under "/varshaphala/".
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> VarshaHoro { get; set; } = new Dictionary<string, Dictionary<string, string>>
        {
            {
                "varsha.varshaChart",
                new Dictionary<string, string>
                {
                    { "varsha.varshaKun", "/varshaphala/kundli" },
                    { "varsha.planets", "/varshaphala/planets" },
                    { "varsha.dashas", "/varshaphala/dashas" },
                    { "varsha.tripataka", "/varshaphala/tripataka" },
                    { "varsha.saham", "/varshaphala/saham" },
                    {"varsha.balas", "/varshaphala/balas"},
                }
            },
        };

        /// <summary>
        /// Two pages, both under "/varshaphala/", like VarshaHoro, but selected by the separate
        /// VarshaPreds section.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> VarshaPreds { get; set; } = new Dictionary<string, Dictionary<string, string>>
        {
            {
                "varshaPreds.predHead",
                new Dictionary<string, string>
                {
                    { "varshaPreds.dashaPred", "/varshaphala/predictions" },
                    { "varshaPreds.kundliPred", "/varshaphala/kundlipreds" },
                }
            },
        };

        /// <summary>
        /// Selected by Sections.Gemstones; six pages under "/gemstones/".
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> GemsPreds { get; set; } = new Dictionary<string, Dictionary<string, string>>
        {
            {
                "gemPreds.predHead",
                new Dictionary<string, string>
                {
                    { "gemPreds.intro", "/gemstones/intro" },
                    { "gemPreds.luck", "/gemstones/luck" },
                    { "gemPreds.mind", "/gemstones/mind" },
                    { "gemPreds.body", "/gemstones/health" },
                    { "gemPreds.family", "/gemstones/family" },
                    { "gemPreds.income", "/gemstones/income" },
                }
            },
        };

        /// <summary>
        /// Starts at Horoscope, matching the table the constructor loads, so Section and
        /// CurrentTopics agree from the start.
        /// </summary>
        private Sections _section = Sections.Horoscope;

        /// <summary>
        /// Calls SetTopic directly, not through the Section setter, so CurrentTopics and
        /// TopicKeyList are filled without assigning _section again.
        /// </summary>
        public NavManager()
        {
            SetTopic(Sections.Horoscope);
        }

        /// <summary>
        /// Chooses the section's table into CurrentTopics and then flattens it into TopicKeyList.
        /// </summary>
        void SetTopic(Sections section)
        {
            if (section == Sections.Horoscope)
            {
                CurrentTopics = Horoscopes;
            }
            else if (section == Sections.HousePreds)
            {
                CurrentTopics = HousePreds;
            }
            else if (section == Sections.AspectsPreds)
            {
                CurrentTopics = AspectPreds;
            }
            else if (section == Sections.Daily)
            {
                CurrentTopics = Daily;
            }
            else if (section == Sections.Dashas)
            {
                CurrentTopics = Dashas;
            }
            else if (section == Sections.Matching)
            {
                CurrentTopics = Matching;
            }
            else if (section == Sections.VarshaHoro)
            {
                CurrentTopics = VarshaHoro;
            }
            else if (section == Sections.VarshaPreds)
            {
                CurrentTopics = VarshaPreds;
            }
            else if (section == Sections.Gemstones)
            {
                CurrentTopics = GemsPreds;
            }
            else
            {
                CurrentTopics = null;
            }

            // A new dictionary on each call, so topics from a section chosen earlier never remain.
            TopicKeyList = new Dictionary<string, string>();
            foreach (var list in CurrentTopics)
            {
                foreach (var item in list.Value)
                {
                    // Topic keys must be unique across all groups of one section, since
                    // Dictionary.Add throws ArgumentException on a repeated key.
                    TopicKeyList.Add(item.Key, item.Value);
                }
            }
        }
    }
}
