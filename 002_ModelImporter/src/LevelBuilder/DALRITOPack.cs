/*
 * Describes a pack as a two-level tree: a named pack holds object types, and each type holds
 * categories. Both lists serialize as repeated sibling elements with no wrapper. Each level raises
 * PropertyChanged with its list's property name whenever its own list changes. Neither level
 * listens to the items inside, so a category added to a type is not reported by the pack.
 */
namespace LevelBuilder
{
    using System.ComponentModel;
    using System.Xml;
    using System.Xml.Serialization;

    public class DALRITOPack : NamedEntity, INotifyPropertyChanged
    {
        /// <summary>
        /// An auto-property, so renaming raises no PropertyChanged, unlike changes to the list.
        /// </summary>
        [XmlAttribute]
        public string name { get; set; }

        /// <summary>
        /// Each type is written as a sibling "DALRITOObjectType" element with no wrapper.
        /// </summary>
        [XmlElement("DALRITOObjectType")]
        public ModelImporter.ObservableCollection<DALRITOObjectType> DALRITOObjectTypes { get; set; }

        public DALRITOPack()
        {   
            // The handler is attached only to the collection created here. Assigning a different
            // collection to the property later leaves that collection unobserved.
            DALRITOObjectTypes = new ModelImporter.ObservableCollection<DALRITOObjectType>();
            DALRITOObjectTypes.CollectionChanged += DALRITOObjectTypes_CollectionChanged;
        }

        private void DALRITOObjectTypes_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("DALRITOObjectTypes"));
            }
        }

        public override string ToString()
        {
            return name;
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }

    public class DALRITOObjectType : NamedEntity, INotifyPropertyChanged
    {
        [XmlAttribute]
        public string name { get; set; }

        /// <summary>
        /// Each category is written as a sibling "DALRITOObjectCategory" element.
        /// </summary>
        [XmlElement("DALRITOObjectCategory")]
        public ModelImporter.ObservableCollection<DALRITOObjectCategory> DALRITOObjectCategories { get; set; }

        /// <summary>
        /// Same pattern as the pack: changes to this category list raise "DALRITOObjectCategories"
        /// on the type, and the handler stays with the collection created here.
        /// </summary>
        public DALRITOObjectType()
        {
            DALRITOObjectCategories = new ModelImporter.ObservableCollection<DALRITOObjectCategory>();
            DALRITOObjectCategories.CollectionChanged += DALRITOObjectCategories_CollectionChanged;
        }

        private void DALRITOObjectCategories_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("DALRITOObjectCategories"));
            }
        }

        public override string ToString()
        {
            return name;
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
