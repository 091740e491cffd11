// Stand-in for Blazored.Modal (not obtainable here): the options and parameters of a modal.
using System.Collections;

namespace Blazored.Modal
{
    public enum ModalPosition
    {
        Custom,
        Middle
    }

    public class ModalOptions
    {
        public ModalPosition? Position { get; set; }
        public string Class { get; set; }
        public string OverlayCustomClass { get; set; }
        public bool? HideHeader { get; set; }
        public bool? HideCloseButton { get; set; }
        public bool? DisableBackgroundCancel { get; set; }
    }

    /// <summary>
    /// Parameters set on the shown component, by parameter name.
    /// </summary>
    public class ModalParameters : IEnumerable<KeyValuePair<string, object>>
    {
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public ModalParameters Add(string parameterName, object value)
        {
            parameters[parameterName] = value;
            return this;
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => parameters.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
