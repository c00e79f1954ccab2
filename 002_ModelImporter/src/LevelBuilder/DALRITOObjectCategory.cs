using ModelImporter;
using System.Collections.Specialized;
using System.Xml.Serialization;
using System.ComponentModel;

namespace LevelBuilder
{
    /// <summary>
    /// Defines a category of associated DALRITO objects
    /// </summary>
    public class DALRITOObjectCategory : NamedEntity, INotifyPropertyChanged
    {
        /// <summary>
        /// The name of the category
        /// </summary>
        [XmlAttribute]
        public string name { get; set; }
        
        /// <summary>
        /// A list of all the dalrito object in this category
        /// </summary>
        [XmlElement("DALRITOObject")]
        public ObservableCollection<DALRITOObject> DALRITOObjects { get; set; }

        /// <summary>
        /// Default constructor for DALRITOObjectCategory
        /// </summary>
        public DALRITOObjectCategory()
        {
            DALRITOObjects = new ObservableCollection<DALRITOObject>();
            // Only the collection created here is watched; a collection assigned later through the
            // setter raises no change notification.
            DALRITOObjects.CollectionChanged += new NotifyCollectionChangedEventHandler(DALRITOObjects_CollectionChanged);
        }
        
        /// <summary>
        /// Notifies any bindings if the list of DALRITOObjects changes
        /// </summary>
        private void DALRITOObjects_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The event is null when nothing is bound, so raising it unchecked would throw.
            if (PropertyChanged != null)
            {
                // The string must match the property name exactly, or bound views will not
                // refresh.
                PropertyChanged(this, new PropertyChangedEventArgs("DALRITOObjects"));
            }
        }

        /// <summary>
        /// The event for when a property changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Overriden ToString method to ensure that the name of the category is displayed in a view
        /// </summary>
        /// <returns>The name of the category</returns>
        public override string ToString()
        {
            // Returns null when no name has been set.
            return name;
        }
    }
}
