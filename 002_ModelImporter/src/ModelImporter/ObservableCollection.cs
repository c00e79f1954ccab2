using System.Collections.Generic;

namespace ModelImporter
{
    /// <summary>
    /// The library's lists, which the XAML binds; one can be filled from any sequence.
    /// </summary>
    public class ObservableCollection<T> : System.Collections.ObjectModel.ObservableCollection<T>
    {
        public ObservableCollection() { }

        public ObservableCollection(IEnumerable<T> items) : base(items) { }
    }
}
