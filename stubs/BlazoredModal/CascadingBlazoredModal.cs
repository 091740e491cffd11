// Stand-in for Blazored.Modal's host component (not obtainable here), put around the Router. It cascades
// the IModalService to its ChildContent and renders each shown modal as a BlazoredModalInstance.
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Blazored.Modal
{
    public class CascadingBlazoredModal : ComponentBase, IDisposable
    {
        [Inject] private IModalService ModalService { get; set; }

        /// <summary>
        /// Only ChildContent is taken here, while Blazored.Modal's CascadingBlazoredModal also
        /// takes global modal options such as HideHeader or Position as parameters.
        /// </summary>
        [Parameter] public RenderFragment ChildContent { get; set; }

        private ModalService Service => (ModalService)ModalService;

        protected override void OnInitialized()
        {
            Service.OnChanged += Changed;
        }

        private void Changed() => _ = InvokeAsync(StateHasChanged);

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<CascadingValue<IModalService>>(0);
            builder.AddComponentParameter(1, "Value", ModalService);
            builder.AddComponentParameter(2, "IsFixed", true);
            builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(inner =>
            {
                inner.AddContent(4, ChildContent);
                foreach (ModalReference modal in Service.Modals.ToList())
                {
                    inner.OpenComponent<BlazoredModalInstance>(5);
                    inner.SetKey(modal);
                    inner.AddComponentParameter(6, "Modal", modal);
                    inner.CloseComponent();
                }
            }));
            builder.CloseComponent();
        }

        public void Dispose()
        {
            Service.OnChanged -= Changed;
        }
    }
}
