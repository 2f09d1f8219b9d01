using System.Collections.Generic;
using System.Windows.Media.Media3D;

namespace OgreXMLToSk2.Types
{
    /// <summary>
    /// A position or direction with three float components
    /// </summary>
    public class Vec3f
    {
        public float x { get; set; }
        public float y { get; set; }
        public float z { get; set; }
        /// <summary>
        /// Adds two vectors component by component into a new vector
        /// </summary>
        public static Vec3f operator +(Vec3f a, Vec3f b)
        {
            return new Vec3f { x = a.x + b.x, y = a.y + b.y, z = a.z + b.z };
        }
    }

    /// <summary>
    /// A texture coordinate
    /// </summary>
    public class TexCoord
    {
        public float u { get; set; }
        public float v { get; set; }
    }

    /// <summary>
    /// One corner of a face, null where the submesh lacks that channel
    /// </summary>
    public class FaceNode
    {
        public int? vertexIndex { get; set; }
        public int? normalIndex { get; set; }
        public int? textureCoordIndex { get; set; }
    }

    /// <summary>
    /// A face with its corners
    /// </summary>
    public class Face
    {
        public List<FaceNode> nodes { get; set; }
        public int vertexcountPerFace { get; set; }
        /// <summary>
        /// Initializes a new instance of the Face class with no corners
        /// </summary>
        public Face()
        {
            nodes = new List<FaceNode>();
        }
    }

    /// <summary>
    /// Bone weights of one vertex, by bone index
    /// </summary>
    public class BoneInfoDictionary : Dictionary<int, float>
    {
    }

    /// <summary>
    /// A submesh with its per-vertex channels, faces and bone assignments
    /// </summary>
    public class Mesh
    {
        public string name { get; set; }
        public string material { get; set; }
        public List<Vec3f> vertices { get; set; }
        public List<Vec3f> normals { get; set; }
        public List<Vec3f> tangents { get; set; }
        public List<Vec3f> binormals { get; set; }
        public List<TexCoord> texcoords { get; set; }
        public List<Face> faces { get; set; }
        /// <summary>
        /// Bone weights by vertex index
        /// </summary>
        public Dictionary<int, BoneInfoDictionary> boneassignments { get; set; }
        /// <summary>
        /// Initializes a new instance of the Mesh class with empty lists
        /// </summary>
        public Mesh()
        {
            vertices = new List<Vec3f>();
            normals = new List<Vec3f>();
            tangents = new List<Vec3f>();
            binormals = new List<Vec3f>();
            texcoords = new List<TexCoord>();
            faces = new List<Face>();
            boneassignments = new Dictionary<int, BoneInfoDictionary>();
        }
    }

    /// <summary>
    /// Colours, shininess and textures of a material; a colour stays null until set
    /// </summary>
    public class Material
    {
        public Vec3f ka { get; set; }
        public Vec3f kd { get; set; }
        public Vec3f ks { get; set; }
        public float ns { get; set; }
        public string colorTexture { get; set; }
        public string normalTexture { get; set; }
    }

    /// <summary>
    /// A bone of the skeleton
    /// </summary>
    public class Bone
    {
        public int index { get; set; }
        public string name { get; set; }
        public Vec3f position { get; set; }
        public Vec3f axis { get; set; }
        /// <summary>
        /// The rotation about the axis, in degrees
        /// </summary>
        public float angle { get; set; }
        /// <summary>
        /// The parent's bone index, -1 for a root bone
        /// </summary>
        public int parent { get; set; }
        /// <summary>
        /// The children's bone indices
        /// </summary>
        public List<int> children { get; set; }
        public Matrix3D transformations { get; set; }
        /// <summary>
        /// Initializes a new instance of the Bone class as a root without children
        /// </summary>
        public Bone()
        {
            parent = -1;
            children = new List<int>();
        }
    }
}
