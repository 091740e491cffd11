using Microsoft.AspNetCore.Components.Rendering;

namespace KundaliSuperApp.Views.Components
{
    /// <summary>
    /// Legend under the kundli charts: each planet's abbreviation, as the chart writes it, beside
    /// its name, three to a row like the Sudarshan chakra's note. Ascendant to Ketu, the planets
    /// the charts place.
    /// </summary>
    public class Note : BaseComponent
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "con-detail-bottom-table px-2 mt-4");
            builder.OpenElement(2, "table");
            builder.AddAttribute(3, "class", "table table-center mt-2 planet-table");
            builder.AddMarkupContent(4, "<tr class=\"panchang-detail-sec\"><td colspan=\"3\" class=\"text-center fs-14\">Note</td></tr>");
            for (int row = 0; row * 3 <= 9; row++)
            {
                builder.OpenElement(5, "tr");
                // Every other row is shaded, as in the Sudarshan chakra's table.
                builder.AddAttribute(6, "class", row % 2 == 0 ? "bg-orange" : null);
                for (int i = row * 3; i < row * 3 + 3; i++)
                {
                    builder.OpenElement(7, "td");
                    if (i <= 9)
                    {
                        builder.AddContent(8, Gen("PLNTABB", i) + " - " + Gen("Planets", i));
                    }
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
