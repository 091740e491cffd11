// Stand-in for Blazored.Modal's modal service (not obtainable here). The host component CascadingBlazoredModal cascades
// it and shows the modals it holds; register it with AddScoped<IModalService, ModalService>().
using Microsoft.AspNetCore.Components;

namespace Blazored.Modal.Services
{
    public interface IModalService
    {
        IModalReference Show<TComponent>(string title, ModalOptions options) where TComponent : IComponent;

        IModalReference Show<TComponent>(string title, ModalParameters parameters, ModalOptions options) where TComponent : IComponent;
    }

    /// <summary>
    /// What Show returns; the app reads nothing from it.
    /// </summary>
    public interface IModalReference
    {
    }

    public class ModalService : IModalService
    {
        internal List<ModalReference> Modals { get; } = new List<ModalReference>();

        internal event Action OnChanged;

        public IModalReference Show<TComponent>(string title, ModalOptions options) where TComponent : IComponent
        {
            return Show<TComponent>(title, new ModalParameters(), options);
        }

        public IModalReference Show<TComponent>(string title, ModalParameters parameters, ModalOptions options) where TComponent : IComponent
        {
            var modal = new ModalReference(this, typeof(TComponent), title, parameters, options ?? new ModalOptions());
            Modals.Add(modal);
            OnChanged?.Invoke();
            return modal;
        }

        internal void Close(ModalReference modal)
        {
            if (Modals.Remove(modal))
            {
                OnChanged?.Invoke();
            }
        }
    }

    /// <summary>
    /// Blazored.Modal's ModalReference has a Result task that completes when the modal closes, and
    /// a public Close; this one has no Result, and its Close is internal.
    /// </summary>
    public sealed class ModalReference : IModalReference
    {
        private readonly ModalService service;

        internal ModalReference(ModalService service, Type componentType, string title, ModalParameters parameters, ModalOptions options)
        {
            this.service = service;
            ComponentType = componentType;
            Title = title;
            Parameters = parameters;
            Options = options;
        }

        internal Type ComponentType { get; }
        internal string Title { get; }
        internal ModalParameters Parameters { get; }
        internal ModalOptions Options { get; }

        internal void Close() => service.Close(this);
    }
}
