using System;
using System.Collections.Generic;
using System.Linq;
using OgreXMLToSk2.Types;

namespace OgreXMLToSk2
{
    public class Model
    {
        /// <summary>
        /// The unique name of the model
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// Lookup table for required materials by material name
        /// </summary>
        public Dictionary<string, Material> materials { get; set; }
        /// <summary>
        /// All Mesh submeshes that belong to this model
        /// </summary>
        public List<Mesh> submeshes { get; set; }
        /// <summary>
        /// The bounding box dimensions
        /// </summary>
        public Vec3f extents { get; set; }
        /// <summary>
        /// The center, should be inverse of extents
        /// </summary>
        public Vec3f center
        {
            // The extents are recomputed on every read, so the centre always reflects the current
            // submesh vertices and each read costs a full pass over them.
            get
            {
                //always recalculate the extents
                CalculateExtents();
                // This is the negated midpoint of the box, because extents holds max plus min. For
                // example, min -1 and max 3 give extents 2, so the centre is -1.
                return new Vec3f { x = -extents.x / 2, y = -extents.y / 2, z = -extents.z / 2 };
            }
        }
        /// <summary>
        /// Initializes a new instance of the Model class
        /// </summary>
        public Model()
        {
            name = String.Empty;
            submeshes = new List<Mesh>();
        }
        /// <summary>
        /// Calculate the extents this model's bounding box based on all its meshes
        /// </summary>
        public void CalculateExtents()
        {
            // The minimum and maximum start at opposite float limits so that the first vertex
            // replaces both.
            Vec3f max, min;
            max = new Vec3f { x = float.MinValue, y = float.MinValue, z = float.MinValue };
            min = new Vec3f { x = float.MaxValue, y = float.MaxValue, z = float.MaxValue };
            foreach( Mesh mesh in submeshes )
            {
                Int32 vcount = mesh.vertices.Count;
                for ( Int32 i = 0; i < vcount; i++ )
                {
                    if ( max.x < mesh.vertices[ i ].x )
                        max.x = mesh.vertices[ i ].x;
                    if ( max.y < mesh.vertices[ i ].y )
                        max.y = mesh.vertices[ i ].y;
                    if ( max.z < mesh.vertices[ i ].z )
                        max.z = mesh.vertices[ i ].z;
                    if ( min.x > mesh.vertices[ i ].x )
                        min.x = mesh.vertices[ i ].x;
                    if ( min.y > mesh.vertices[ i ].y )
                        min.y = mesh.vertices[ i ].y;
                    if ( min.z > mesh.vertices[ i ].z )
                        min.z = mesh.vertices[ i ].z;
                }
            }
            // This stores the sum of the corners, not the size. With no vertices each axis becomes
            // float.MinValue plus float.MaxValue, which is 0, so the centre is the origin.
            extents = max + min;
        }
        public void ResetSubmeshNames()
        {
            ResetSubmeshNames(name);
        }
        public void ResetSubmeshNames(String modelname)
        {
            Int32 index = 0;
            // The index advances for every mesh, including renamed ones, so each suffix matches
            // the mesh's position in the list. Only the mesh at position 0 can take the bare model
            // name.
            foreach ( Mesh m in submeshes )
            {
                //only clean up meshes that have the default name
                if ( m.name.StartsWith("submesh") )
                {
                    //any extra meshes get an underscore appended
                    //this allows a quick clean method for cleanly named multi-mesh files
                    if ( index == 0 )
                    {
                        m.name = modelname;
                    }
                    else
                    {
                        // For example, a model "ship" with default-named meshes at positions 0 and
                        // 2 gives "ship" and "ship_2".
                        m.name = String.Format("{0}_{1}", modelname, index);
                    }
                }
                ++index;
            }
        }
    }
}
