// Stand-in for Blazored.Modal's BlazoredModalInstance (not obtainable here): renders one shown modal and
// cascades itself into the shown component, which closes itself with CloseAsync().
// Markup: div.bm-overlay (+ OverlayCustomClass) > div.blazored-modal.bm-<position> (+ Class) >
// div.bm-header (h3.bm-title, button.bm-close; unless HideHeader) and div.bm-content (the component).
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Blazored.Modal
{
    public class BlazoredModalInstance : ComponentBase
    {
        [Parameter] public ModalReference Modal { get; set; }

        public Task CloseAsync()
        {
            Modal.Close();
            return Task.CompletedTask;
        }

        /// <summary>
        /// In this stub a background click closes the modal the same way the close button does. In
        /// Blazored.Modal a background click cancels the modal instead, so its result reports a
        /// cancellation.
        /// </summary>
        private Task BackgroundClick() => Modal.Options.DisableBackgroundCancel == true ? Task.CompletedTask : CloseAsync();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            ModalOptions options = Modal.Options;
            string position = "bm-" + options.Position.ToString().ToLowerInvariant();

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", ("bm-overlay " + options.OverlayCustomClass).Trim());
            builder.AddAttribute(2, "onclick", EventCallback.Factory.Create(this, BackgroundClick));
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", ("blazored-modal " + position + " " + options.Class).Trim());
            builder.AddEventStopPropagationAttribute(5, "onclick", true);
            if (options.HideHeader != true)
            {
                builder.OpenElement(6, "div");
                builder.AddAttribute(7, "class", "bm-header");
                builder.OpenElement(8, "h3");
                builder.AddAttribute(9, "class", "bm-title");
                builder.AddContent(10, Modal.Title);
                builder.CloseElement();
                if (options.HideCloseButton != true)
                {
                    builder.OpenElement(11, "button");
                    builder.AddAttribute(12, "type", "button");
                    builder.AddAttribute(13, "class", "bm-close");
                    builder.AddAttribute(14, "aria-label", "close");
                    builder.AddAttribute(15, "onclick", EventCallback.Factory.Create(this, CloseAsync));
                    builder.AddContent(16, "×");
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "bm-content");
            builder.OpenComponent<CascadingValue<BlazoredModalInstance>>(19);
            builder.AddComponentParameter(20, "Value", this);
            builder.AddComponentParameter(21, "IsFixed", true);
            builder.AddComponentParameter(22, "ChildContent", (RenderFragment)(inner =>
            {
                inner.OpenComponent(23, Modal.ComponentType);
                foreach (var parameter in Modal.Parameters)
                {
                    inner.AddComponentParameter(24, parameter.Key, parameter.Value);
                }
                inner.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
