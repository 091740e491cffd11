using System;
using HoroCalc202x2;
using KundaliSuperApp.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using static KundaliSuperApp.Langs.Preds;

namespace KundaliSuperApp.Views
{
    /// <summary>
    /// Base of every page and component: the text lookups of the current language pack, the charts
    /// kept in Globals, and the checks and logging the pages share.
    /// </summary>
    public class BaseComponent : ComponentBase
    {
        [Inject] private Globals AppGlobals { get; set; }
        [Inject] private ILogger<BaseComponent> Logger { get; set; }

        /// <summary>
        /// The person's chart, computed on first read.
        /// </summary>
        protected Astro APer => AppGlobals.AstroPerson;
        protected Astro AToday => AppGlobals.AstroToday;
        protected Astro AMale => AppGlobals.AstroMale;
        protected Astro AFemale => AppGlobals.AstroFemale;

        /// <summary>
        /// A head-only lookup in the General table. Until a language is set every text is "".
        /// </summary>
        protected string Gen(string head)
        {
            return AppGlobals.Preds?.Val(AstroTopic.General, head) ?? "";
        }

        protected string Gen(string cat, string head)
        {
            return AppGlobals.Preds?.Gen(cat, head) ?? "";
        }

        protected string Gen(string cat, int head)
        {
            return AppGlobals.Preds?.Gen(cat, head) ?? "";
        }

        /// <summary>
        /// The title of a topic key of NavManager, such as "daily.chogadia".
        /// </summary>
        protected string Topics(string key)
        {
            return Gen("topics", key);
        }

        protected string Val(AstroTopic topic, string head)
        {
            return AppGlobals.Preds?.Val(topic, head) ?? "";
        }

        protected string Val(AstroTopic topic, string cat, string head)
        {
            return AppGlobals.Preds?.Val(topic, cat, head) ?? "";
        }

        protected string Symbol(string head)
        {
            return AppGlobals.Preds?.Symbol(head) ?? "";
        }

        protected string PlaImg(HoroCalc.PlanetEnu pl)
        {
            return AppGlobals.Preds?.PlaImg(pl) ?? "";
        }

        /// <summary>
        /// Throws when there is no database or no person, or the person's chart is missing; the
        /// callers catch it and go to the welcome page.
        /// </summary>
        protected void TestNull()
        {
            if (!AppGlobals.CheckReadyToCalculate() || APer is null)
            {
                throw new InvalidOperationException("No person or chart yet.");
            }
        }

        protected void LogError(Exception e)
        {
            Logger.LogError(e, "{Component}", GetType().Name);
        }
    }
}
