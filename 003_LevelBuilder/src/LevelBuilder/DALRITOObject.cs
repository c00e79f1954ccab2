/*
 * Describes one placeable object for XML: its name, physics settings, mesh model, tag list,
 * thumbnail, colliders, and a transform of position, rotation and scale. The copy constructor
 * builds new colliders, physics settings, model and vectors. It puts the same tag elements into a
 * new list and assigns the same thumbnail reference, so the copy and the source share that image.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LevelBuilder
{
    [Serializable]
    public class DALRITOObject : NamedEntity
    {
        #region PhysicsProperties

        /// <summary>
        /// Physics settings serialize as attributes and default to a mass of 1.0 and movable.
        /// </summary>
        public class PhysicsProperties
        {
            private float _mass = 1.0f;
            [XmlAttribute]
            public float Mass
            {
                get { return _mass; }
                set { _mass = value; }
            }

            private bool _moveable = true;
            [XmlAttribute]
            public bool Moveable
            {
                get { return _moveable; }
                set { _moveable = value; }
            }

            public PhysicsProperties()
            {
            }

            /// <summary>
            /// Copies both values field by field, so later edits to one instance do not touch the
            /// other.
            /// </summary>
            public PhysicsProperties(PhysicsProperties other)
            {
                Mass = other.Mass;
                Moveable = other.Moveable;
            }
        }

        #endregion

        /// <summary>
        /// "My Model" is the name used until one is assigned or read from XML.
        /// </summary>
        private string _name = "My Model";
        [XmlAttribute]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        #region Physics

        private PhysicsProperties _physics;
        [XmlElement]
        public PhysicsProperties Physics
        {
            get { return _physics; }
            set { _physics = value; }
        }

        #endregion

        private Model _model = new Model();
        [XmlElement]
        public Model Model
        {
            get { return _model; }
            set { _model = value; }
        }

        #region Tags

        private List<Tags> _tags;
        /// <summary>
        /// The tags are written inside a wrapper element named after the property, with one Tag
        /// child per entry.
        /// </summary>
        [XmlArrayItem("Tag")]
        public List<Tags> Tags
        {
            get { return _tags; }
            set { _tags = value; }
        }

        #endregion

        #region Thumbnail

        private IImage _thumbnail;
        [XmlElement]
        public IImage Thumbnail
        {
            get { return _thumbnail; }
            set { _thumbnail = value; }
        }

        #endregion

        #region Colliders

        private List<Collider> _colliders;
        /// <summary>
        /// Without a wrapper element, each collider becomes a sibling Collider element directly
        /// inside the object's element.
        /// </summary>
        [XmlElement("Collider")]
        public List<Collider> Colliders
        {
            get { return _colliders; }
            set { _colliders = value; }
        }

        #endregion

        /// <summary>
        /// These public fields serialize as elements and start as an identity transform: zero
        /// position, zero rotation and unit scale.
        /// </summary>
        [XmlElement ]
        public Vector3 position = new Vector3(0, 0, 0);
        [XmlElement]
        public Vector3 rotation = new Vector3(0, 0, 0);
        [XmlElement]
        public Vector3 scale = new Vector3(1, 1, 1);

        /// <summary>
        /// Lists and physics start empty or at their defaults, the model comes from its field
        /// initializer, and the thumbnail stays null.
        /// </summary>
        public DALRITOObject()
        {
            Colliders = new List<Collider>();
            Tags = new List<Tags>();
            Physics = new PhysicsProperties();
        }
        /// <summary>
        /// The source's Colliders, Tags, Physics and Model must be non-null, since each is read
        /// without a check.
        /// </summary>
        public DALRITOObject(DALRITOObject other)
        {
            Colliders = new List<Collider>();
            foreach (var c in other.Colliders)
                Colliders.Add(new Collider(c));
            Tags = new List<Tags>(other.Tags);
            Physics = new PhysicsProperties(other.Physics);
            Model = new Model(other.Model);
            name = other.name;
            Thumbnail = other.Thumbnail;
            position = new Vector3(other.position);
            rotation = new Vector3(other.rotation);
            scale = new Vector3(other.scale);
        }

        public override string ToString()
        {
            return name;
        }
    }
}
