using System;
using System.Collections.Generic;
using OgreXMLToSk2.Types;

namespace OgreXMLToSk2
{
    public class Skeleton
    {
        /// <summary>
        /// Hierarchial lookup table for bones by name
        /// </summary>
        public Dictionary<String, Bone> bones { get; set; }
        /// <summary>
        /// Skeletal bounding box
        /// </summary>
        public Vec3f extents { get; set; }
        /// <summary>
        /// Skeletal center, should be inverse of extents
        /// </summary>
        public Vec3f center
        {
            get
            {
                // The box is refreshed before the centre is derived, so bones added or moved since
                // the last call are included.
                CalculateExtents();
                // This is the negated midpoint of the bone positions, because extents holds max
                // plus min. For example, x from 2 to 6 gives extents 8 and centre -4.
                return new Vec3f { x = -extents.x / 2, y = -extents.y / 2, z = -extents.z / 2 };
            }
        }
        /// <summary>
        /// Initializes a new instance of the Skeleton class
        /// </summary>
        public Skeleton()
        {
            bones = new Dictionary<String, Bone>();
        }
        /// <summary>
        /// Calculates the skeletal bounding box
        /// </summary>
        public void CalculateExtents()
        {
            Vec3f max, min, pos;
            max = new Vec3f { x = float.MinValue, y = float.MinValue, z = float.MinValue };
            min = new Vec3f { x = float.MaxValue, y = float.MaxValue, z = float.MaxValue };
            // Only bone positions are used, so the box spans the joints and not any geometry
            // around them.
            foreach ( Bone b in bones.Values )
            {
                pos = b.position;
                if ( max.x < pos.x )
                    max.x = pos.x;
                if ( max.y < pos.y )
                    max.y = pos.y;
                if ( max.z < pos.z )
                    max.z = pos.z;
                if ( min.x > pos.x )
                    min.x = pos.x;
                if ( min.y > pos.y )
                    min.y =pos.y;
                if ( min.z > pos.z )
                    min.z = pos.z;
            }
            // This is the sum of the corners, not the size. With no bones each axis is
            // float.MinValue plus float.MaxValue, which is 0.
            extents = max + min;
        }
    }
}
