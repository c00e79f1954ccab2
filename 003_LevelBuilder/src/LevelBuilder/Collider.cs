/*
 * Holds a collider's shape plus position, rotation and scale vectors for XML serialization, with
 * the shape written as an attribute. A collider can start at identity values, be fitted around a
 * model's vertex bounds, or take another collider's values as newly constructed vectors.
 * Reset(Collider) matches the copy constructor, including the shape.
 */
using System.Linq;
using System.Xml.Serialization;

namespace LevelBuilder
{
    [System.Serializable]
    public class Collider
    {
        #region ColliderShape

        private ColliderShape _shape;
        [XmlAttribute]
        public ColliderShape shape
        {
            get { return _shape; }
            set { _shape = value; }
        }

        #endregion

        #region Position

        private Vector3 _position;
        public Vector3 position
        {
            get { return _position; }
            set { _position = value; }
        }

        #endregion

        #region Rotation

        private Vector3 _rotation;
        public Vector3 rotation
        {
            get { return _rotation; }
            set { _rotation = value; }
        }

        #endregion

        #region Scale

        private Vector3 _scale;
        public Vector3 scale
        {
            get { return _scale; }
            set { _scale = value; }
        }

        #endregion

        /// <summary>
        /// The shape is Box, the position and rotation are zero, and the scale is one on each axis.
        /// </summary>
        public Collider()
        {
            shape = ColliderShape.Box;
            Reset();
        }
        /// <summary>
        /// The shape is Box, and the box is fitted to the template's vertex bounds by Reset(Model).
        /// </summary>
        public Collider(Model templ)
        {
            shape = ColliderShape.Box;
            Reset(templ);
        }
        /// <summary>
        /// Each vector is rebuilt through the Vector3 copy constructor instead of assigning the
        /// other collider's instances.
        /// </summary>
        public Collider(Collider other)
        {
            shape = other.shape;
            position = new Vector3(other.position);
            rotation = new Vector3(other.rotation);
            scale = new Vector3(other.scale);
        }

        /// <summary>
        /// The shape is left unchanged; only the transform returns to identity.
        /// </summary>
        public void Reset()
        {
            this.position = Vector3.zeros();
            this.rotation = Vector3.zeros();
            this.scale = new Vector3(1, 1, 1);
        }
        public void Reset(Model templ)
        {
            // Aggregate without a seed throws on an empty sequence, so an empty vertex array falls
            // back to zeros and gives a zero-size box at the origin.
            var minv = templ.verts.Any() ? templ.verts.Aggregate(Vector3.Minimize) : Vector3.zeros();
            var maxv = templ.verts.Any() ? templ.verts.Aggregate(Vector3.Maximize) : Vector3.zeros();

            // With a min corner of (0,0,0) and a max corner of (2,4,6), the position is (1,2,3)
            // and the scale is (2,4,6), so the box is centred on the bounds and spans them
            // exactly.
            this.position = (maxv + minv) / 2;
            this.rotation = Vector3.zeros();
            this.scale = maxv - minv;
        }
        public void Reset(Collider other)
        {
            shape = other.shape;
            position = new Vector3(other.position);
            rotation = new Vector3(other.rotation);
            scale = new Vector3(other.scale);
        }


        public override string ToString()
        {
            return "Collider";
        }
    }
}
