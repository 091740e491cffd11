using Microsoft.AspNetCore.Components;
using KundaliSuperApp.Classes;
using KundaliSuperApp.Models;
using Microsoft.JSInterop;
using System.Collections.Generic;
using System.Net.Http;
using Yogas202x2;

namespace KundaliSuperApp.Views.Jyotish.Horoscope.Predictions
{
    public partial class Yogas : BaseComponent
    {
        [Inject] private Encrypto? Encrypter { get; set; }
        [Inject] private Globals? Global { get; set; }
        [Inject] private NavManager? Nav { get; set; }
        [Inject] private Database? Db { get; set; }
        [Inject] private IJSRuntime JSRunTime { get; set; }
        [Inject] private HttpClient HttpClient { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }


        private Yogas202x2.Yogas202x2 YogaCalc { get; set; }
        private List<Yogas202x2.Yogas202x2.Yoga> YogasColl { get; set; }

        /// <summary>
        /// Runs on every parameter set, so the yoga list is rebuilt each time the page receives
        /// parameters; the markup shows the "No Yogas found" block while the list is null or empty.
        /// </summary>
        protected override void OnParametersSet()
        {
            try
            {
                TestNull();
                YogaCalc = new Yogas202x2.Yogas202x2(APer.BaseAstro.CalcBase, APer.BaseAstro);
                YogasColl = YogaCalc.GetYogas();
            }
            catch
            {
                // Any failure, including from TestNull or the calculator, sends the user to the
                // welcome page instead of rendering a partial chart.
                Navigation.NavigateTo("/welcome/index", false, false);
            }
        }
    }
}
