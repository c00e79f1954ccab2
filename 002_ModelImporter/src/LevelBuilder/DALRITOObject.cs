/*
 * Holds one object definition: its name, physics settings, tags, thumbnail, model, colliders and
 * placement vectors. Edits are reported through PropertyChanged, so a listener on the object also
 * hears of changes in its physics, tag list and collider list. Each property setter moves its
 * event subscription from the old value to the new one. Nested physics changes come back prefixed
 * with "Physics.", and list changes come back as "Colliders" or "Tags". The copy constructor
 * builds fresh colliders, physics and model from the source, while the thumbnail and the tag
 * entries are shared.
 */
namespace LevelBuilder
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Collections.Specialized;
    using System.Linq;


    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// Serializable DALRITOObject.
    /// </summary>
    [Serializable]
    public class DALRITOObject : INotifyPropertyChanged, NamedEntity
    {
        [XmlAttribute]
        public string name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("name");
            }
        }

        /// <summary>
        /// The setter moves the change subscription from the old physics object to the new one.
        /// Without the unsubscribe, a replaced object would keep raising "Physics.*" events on this
        /// object. Null is accepted and leaves nothing subscribed.
        /// </summary>
        [XmlElement]
        public PhysicsProperties Physics
        {
            get { return _physics; }
            set
            {
                // unsubscribe from the old physics properties
                if (_physics != null)
                {
                    _physics.PropertyChanged -= physics_PropertyChanged;
                }

                // save it and subscribe to new one to forward change notifications
                _physics = value;
                if (_physics != null)
                {
                    _physics.PropertyChanged += physics_PropertyChanged;
                }

                // notify that something happened
                RaisePropertyChanged("Physics");
            }
        }
        /// <summary>
        /// Serialized as a wrapping element with one "Tag" child per entry. Any change to the
        /// collection is reported only as "Tags", with no detail of which entry changed.
        /// </summary>
        [XmlArrayItem("Tag")]
        public ObservableCollection<Tags> Tags
        {
            get { return _tags; }
            set
            {
                // unsubscribe from the old observablecollection
                if (_tags != null)
                {
                    _tags.CollectionChanged -= tags_CollectionChanged;
                }

                // save it and subscribe to new one to forward change notifications
                _tags = value;
                if (_tags != null)
                {
                    _tags.CollectionChanged += tags_CollectionChanged;
                }

                // notify that something happened
                RaisePropertyChanged("Tags");
            }
        }
        [XmlElement]
        public IImage Thumbnail
        {
            get { return _thumbnail; }
            set
            {
                _thumbnail = value;
                RaisePropertyChanged("Thumbnail");
            }
        }
        /// <summary>
        /// Unlike Physics, the model is not subscribed to, so edits inside it raise nothing here.
        /// Only replacing it raises "Model".
        /// </summary>
        [XmlElement]
        public Model Model
        {
            get { return _model; }
            set
            {
                _model = value;

                // notify that something happened
                RaisePropertyChanged("Model");
            }
        }

        /// <summary>
        /// XmlElement on a collection writes each collider as a sibling "Collider" element with no
        /// wrapper. Each CollectionChanged the list raises is reported here as "Colliders".
        /// </summary>
        [XmlElement("Collider")]
        public ModelImporter.ObservableCollection<Collider> Colliders
        {
            get { return _colliders; }
            set
            {
                // unsubscribe from the old observablecollection
                if (_colliders != null)
                {
                    _colliders.CollectionChanged -= colliders_CollectionChanged;
                }

                // save it and subscribe to new one to forward change notifications
                _colliders = value;
                if (_colliders != null)
                {
                    _colliders.CollectionChanged += colliders_CollectionChanged;
                }

                // notify that something happened
                RaisePropertyChanged("Colliders");
            }
        }

        private string _name = "My Model";
        /// <summary>
        /// Position, rotation and scale are plain public fields. Assigning them, or changing their
        /// components, raises no PropertyChanged on this object.
        /// </summary>
        [XmlElement]
        public Vector3 position = new Vector3(0, 0, 0);
        [XmlElement]
        public Vector3 rotation = new Vector3(0, 0, 0);
        [XmlElement]
        public Vector3 scale = new Vector3(1, 1, 1);
        private Model _model = new Model();
        private ObservableCollection<Tags> _tags;
        private PhysicsProperties _physics;
        private IImage _thumbnail;
        private ModelImporter.ObservableCollection<Collider> _colliders;

        /// <summary>
        /// Assigning through the properties rather than the fields attaches the forwarding
        /// handlers. A new object starts with no colliders, no tags, default physics and the name
        /// "My Model".
        /// </summary>
        public DALRITOObject() {
            Colliders = new ModelImporter.ObservableCollection<Collider>();
            Tags = new ObservableCollection<Tags>();
            Physics = new PhysicsProperties();
        }

        /// <summary>
        /// Each collider is rebuilt with the Collider copy constructor, and the physics, model and
        /// three vectors are copied, so editing the copy leaves other unchanged. The tag collection
        /// is new but holds the same entries as other's, and Thumbnail is the same instance.
        /// </summary>
        public DALRITOObject(DALRITOObject other)
        {
            Colliders = new ModelImporter.ObservableCollection<Collider>();
            foreach (Collider c in other.Colliders)
            {
                Colliders.Add(new Collider(c));
            }
            Tags = new ObservableCollection<Tags>(other.Tags);
            Physics = new PhysicsProperties(other.Physics);
            Model = new Model(other.Model);

            name = other.name;
            Thumbnail = other.Thumbnail;
            position = new Vector3(other.position);
            rotation = new Vector3(other.rotation);
            scale = new Vector3(other.scale);
        }

        private void colliders_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RaisePropertyChanged("Colliders");
        }

        private void tags_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RaisePropertyChanged("Tags");
        }

        /// <summary>
        /// Prefixes the inner name: setting Mass on the physics object raises "Physics.Mass" here,
        /// so listeners can tell which nested value changed.
        /// </summary>
        private void physics_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged("Physics." + e.PropertyName);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises only when PropertyChanged has subscribers. With none the event field is null, and
        /// invoking it would throw.
        /// </summary>
        protected void RaisePropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Returns the name as is, so a null name gives null.
        /// </summary>
        public override string ToString()
        {
            return name;
        }

        /// <summary>
        /// Sets up a Physics object for the DALRITOObject.
        /// </summary>
        public class PhysicsProperties : INotifyPropertyChanged
        {
            [XmlAttribute]
            public float Mass
            {
                get { return _mass; }
                set
                {
                    _mass = value;
                    RaisePropertyChanged("Mass");
                }
            }

            [XmlAttribute]
            public bool Moveable
            {
                get { return _moveable; }
                set
                {
                    _moveable = value;
                    RaisePropertyChanged("Moveable");
                }
            }

            /// <summary>
            /// Defaults used by the parameterless constructor: mass 1, moveable true.
            /// </summary>
            private float _mass = 1f;
            private bool _moveable = true;

            public PhysicsProperties() {}
            /// <summary>
            /// Copies through the setters, which raise Mass and Moveable. In a new instance nobody
            /// is subscribed yet, so these events go unheard.
            /// </summary>
            public PhysicsProperties(PhysicsProperties other)
            {
                Mass = other.Mass;
                Moveable = other.Moveable;
            }

            public event PropertyChangedEventHandler PropertyChanged;

            protected void RaisePropertyChanged(string name)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(name));
                }
            }
        }
    }
}
