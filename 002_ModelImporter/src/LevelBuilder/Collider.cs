namespace LevelBuilder
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Xml.Serialization;

    /// <summary>
    /// Box collider of an DALRITOObject. Changes inside its position, rotation or scale are raised
    /// again by this collider, with the member name put in front.
    /// </summary>
    [Serializable]
    public class Collider : INotifyPropertyChanged
    {
        [XmlAttribute]
        public ColliderShape shape
        {
            get { return _shape; }
            set
            {
                _shape = value;
                RaisePropertyChanged("shape");
            }
        }

        public Vector3 position
        {
            get { return _position; }
            // The old vector is unsubscribed first, so a replaced vector cannot keep raising
            // events through this collider. Null is allowed and simply leaves nothing subscribed.
            set
            {
                // unsubscribe from the old vector3
                if (_position != null)
                {
                    _position.PropertyChanged -= Member_PropertyChanged;
                }

                // save it and subscribe to new one to forward change notifications
                _position = value;
                if (_position != null)
                {
                    _position.PropertyChanged += Member_PropertyChanged;
                }

                // notify that something happened
                RaisePropertyChanged("position");
            }
        }
        public Vector3 rotation
        {
            get { return _rotation; }
            set
            {
                // unsubscribe from the old vector3
                if (_rotation != null)
                {
                    _rotation.PropertyChanged -= Member_PropertyChanged;
                }

                // save it and subscribe to new one to forward change notifications
                _rotation = value;
                if (_rotation != null)
                {
                    _rotation.PropertyChanged += Member_PropertyChanged;
                }

                // notify that something happened
                RaisePropertyChanged("rotation");
            }
        }
        public Vector3 scale
        {
            get { return _scale; }
            set
            {
                // unsubscribe from the old vector3
                if (_scale != null)
                {
                    _scale.PropertyChanged -= Member_PropertyChanged;
                }

                // save it and subscribe to new one to forward change notifications
                _scale = value;
                if (_scale != null)
                {
                    _scale.PropertyChanged += Member_PropertyChanged;
                }

                // notify that something happened
                RaisePropertyChanged("scale");
            }
        }

        private ColliderShape _shape;
        private Vector3 _position;
        private Vector3 _rotation;
        private Vector3 _scale;

        /// <summary>
        /// Default box: zero position and rotation, unit scale.
        /// </summary>
        public Collider()
        {
            shape = ColliderShape.Box;
            Reset();
        }
        /// <summary>
        /// Fits a box around the model's vertices.
        /// </summary>
        public Collider(Model templ)
        {
            shape = ColliderShape.Box;
            Reset(templ);
        }
        /// <summary>
        /// Copies each vector into a new instance, so editing the copy never moves the source
        /// collider.
        /// </summary>
        public Collider(Collider other)
        {
            shape = other.shape;
            position = new Vector3(other.position);
            rotation = new Vector3(other.rotation);
            scale = new Vector3(other.scale);
        }

        public void Reset()
        {
            position = Vector3.zeros();
            rotation = Vector3.zeros();
            scale = new Vector3(1, 1, 1);
        }

        public void Reset(Model templ)
        {
            // Aggregate without a seed throws on an empty sequence. That is why Any() is checked,
            // and an empty model gets zero position and zero scale.
            Vector3 minVert = templ.verts.Any() ? templ.verts.Aggregate(Vector3.Minimize) : Vector3.zeros();
            Vector3 maxVert = templ.verts.Any() ? templ.verts.Aggregate(Vector3.Maximize) : Vector3.zeros();
            // Centre and size of the bounds. For example, min (-1,0,-2) and max (3,4,2) give
            // position (1,2,0) and scale (4,4,4).
            position = (maxVert + minVert) / 2;
            rotation = Vector3.zeros();
            scale = maxVert - minVert;
        }

        /// <summary>
        /// Goes through the setters, so listeners see each member change. The vectors are copied
        /// here, not shared.
        /// </summary>
        public void Reset(Collider other)
        {
            shape = other.shape;
            position = new Vector3(other.position);
            rotation = new Vector3(other.rotation);
            scale = new Vector3(other.scale);
        }

        /// <summary>
        /// A copy for a model scaled by factor: position and size scale with it.
        /// </summary>
        public Collider Apply(float factor)
        {
            return new Collider(this) { position = position * factor, scale = scale * factor };
        }

        /// <summary>
        /// Radius of a sphere or capsule: the x and z size, kept equal.
        /// </summary>
        [XmlIgnore]
        public double radius
        {
            get { return scale.x; }
            set { scale.x = value; scale.z = value; RaisePropertyChanged("radius"); }
        }

        /// <summary>
        /// Height of a capsule: the y size.
        /// </summary>
        [XmlIgnore]
        public double height
        {
            get { return scale.y; }
            set { scale.y = value; RaisePropertyChanged("height"); }
        }

        public override string ToString()
        {
            return "Collider";
        }

        private void Member_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Compared by reference to find which member fired. A vector this collider no longer
            // holds is ignored.
            if (sender == _position)
            {
                RaisePropertyChanged("position." + e.PropertyName);
            }
            else if (sender == _rotation)
            {
                RaisePropertyChanged("rotation." + e.PropertyName);
            }
            else if (sender == _scale)
            {
                RaisePropertyChanged("scale." + e.PropertyName);
            }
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
