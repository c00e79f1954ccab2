/*
 * Nests a catalogue three levels deep, from pack to object type to category, with objects listed
 * inside each category. Every level has a name attribute and a list that serializes as repeated
 * child elements with no wrapper. Each constructor starts its list empty, and ToString returns the
 * name.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LevelBuilder
{
    public class DALRITOPack : NamedEntity
    {
        [XmlAttribute]
        public string name { get; set; }

        [XmlElement("DALRITOObjectType")]
        public List<DALRITOObjectType> DALRITOObjectTypes { get; set; }

        public DALRITOPack()
        {
            DALRITOObjectTypes = new List<DALRITOObjectType>();
        }

        public override string ToString()
        {
            return name;
        }
    }

    public class DALRITOObjectType : NamedEntity
    {
        [XmlAttribute]
        public string name { get; set; }

        [XmlElement("DALRITOObjectCategory")]
        public List<DALRITOObjectCategory> DALRITOObjectCategories { get; set; }

        public DALRITOObjectType()
        {
            DALRITOObjectCategories = new List<DALRITOObjectCategory>();
        }

        public override string ToString()
        {
            return name;
        }
    }

    public class DALRITOObjectCategory : NamedEntity
    {
        [XmlAttribute]
        public string name { get; set; }

        /// <summary>
        /// A category's objects appear as sibling DALRITOObject elements directly under the
        /// category element.
        /// </summary>
        [XmlElement("DALRITOObject")]
        public List<DALRITOObject> DALRITOObjects { get; set; }

        public DALRITOObjectCategory()
        {
            DALRITOObjects = new List<DALRITOObject>();
        }

        public override string ToString()
        {
            return name;
        }
    }
}
