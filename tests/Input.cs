/*
 * Holds OGRE mesh, skeleton and material text built so that each parser rule meets one case, and
 * writes them into a fresh temp folder per call. Folder lets a test swap in an altered mesh string
 * while the skeleton and material stay fixed. Parse then reads the folder's mesh or skeleton file
 * together with a.material.
 */
using System.IO;

namespace OgreXMLToSk2.Tests
{
    /// <summary>
    /// Writes the small OGRE files that the tests parse, into a new folder of their own
    /// </summary>
    static class Input
    {
        /// <summary>
        /// Placeholders 0 to 2 take the position and 3 to 4 take u and v; normal, tangent and
        /// binormal are the same in every vertex.
        /// </summary>
        const string Channels = "<position x=\"{0}\" y=\"{1}\" z=\"{2}\" /><normal x=\"0\" y=\"0\" z=\"1\" /><texcoord u=\"{3}\" v=\"{4}\" /><tangent x=\"1\" y=\"0\" z=\"0\" /><binormal x=\"0\" y=\"1\" z=\"0\" />";

        /// <summary>
        /// Declared static readonly rather than const because string.Format isn't a constant
        /// expression. In the first submesh, vertex 0 has two bones summing to 0.8, vertex 1 names
        /// bone 1 twice, and vertex 2 has none. The second submesh lacks texcoords, tangents and
        /// binormals, and its vertex 0 has five bones. The submesh names are listed out of index
        /// order, so they must be placed by index.
        /// </summary>
        public static readonly string Mesh =
            "<mesh><submeshes>" +
            "<submesh material=\"hull\"><faces><face v1=\"0\" v2=\"1\" v3=\"2\" /></faces><geometry>" +
            "<vertexbuffer positions=\"true\" normals=\"true\" texture_coords=\"1\" tangents=\"true\" binormals=\"true\">" +
            "<vertex>" + string.Format(Channels, "0", "0", "0", "0.1", "0.2") + "</vertex>" +
            "<vertex>" + string.Format(Channels, "2", "0", "0", "1", "0") + "</vertex>" +
            "<vertex>" + string.Format(Channels, "0", "4", "-2", "0", "1") + "</vertex>" +
            "</vertexbuffer></geometry><boneassignments>" +
            "<vertexboneassignment vertexindex=\"0\" boneindex=\"0\" weight=\"0.2\" />" +
            "<vertexboneassignment vertexindex=\"0\" boneindex=\"1\" weight=\"0.6\" />" +
            "<vertexboneassignment vertexindex=\"1\" boneindex=\"1\" weight=\"0.25\" />" +
            "<vertexboneassignment vertexindex=\"1\" boneindex=\"1\" weight=\"0.25\" />" +
            "</boneassignments></submesh>" +
            "<submesh material=\"hull\"><faces><face v1=\"0\" v2=\"1\" v3=\"2\" /></faces><geometry>" +
            "<vertexbuffer positions=\"true\" normals=\"true\">" +
            "<vertex><position x=\"0\" y=\"0\" z=\"0.5\" /><normal x=\"0\" y=\"1\" z=\"0\" /></vertex>" +
            "<vertex><position x=\"1\" y=\"0\" z=\"0\" /><normal x=\"0\" y=\"1\" z=\"0\" /></vertex>" +
            "<vertex><position x=\"0\" y=\"1\" z=\"0\" /><normal x=\"0\" y=\"1\" z=\"0\" /></vertex>" +
            "</vertexbuffer></geometry><boneassignments>" +
            "<vertexboneassignment vertexindex=\"0\" boneindex=\"0\" weight=\"0.06\" />" +
            "<vertexboneassignment vertexindex=\"0\" boneindex=\"1\" weight=\"0.4\" />" +
            "<vertexboneassignment vertexindex=\"0\" boneindex=\"2\" weight=\"0.04\" />" +
            "<vertexboneassignment vertexindex=\"0\" boneindex=\"3\" weight=\"0.3\" />" +
            "<vertexboneassignment vertexindex=\"0\" boneindex=\"4\" weight=\"0.2\" />" +
            "</boneassignments></submesh>" +
            "</submeshes><submeshnames><submeshname name=\"submeshb\" index=\"1\" /><submeshname name=\"body\" index=\"0\" /></submeshnames></mesh>";

        /// <summary>
        /// Positions are relative to the parent, and the hierarchy links bones by name. ParseTests
        /// expects the root's rotation to turn arm's (0, 2, 0) into (-2, 0, 0); adding the root's
        /// (0, 1, 0) gives (-2, 1, 0). Hand's (1, 0, 0) turns into (0, 1, 0); adding arm gives (-2,
        /// 2, 0).
        /// </summary>
        public const string Skeleton =
            "<skeleton><bones>" +
            "<bone id=\"0\" name=\"root\"><position x=\"0\" y=\"1\" z=\"0\" /><rotation angle=\"1.5707963\"><axis x=\"0\" y=\"0\" z=\"1\" /></rotation></bone>" +
            "<bone id=\"1\" name=\"arm\"><position x=\"0\" y=\"2\" z=\"0\" /><rotation angle=\"0\"><axis x=\"1\" y=\"0\" z=\"0\" /></rotation></bone>" +
            "<bone id=\"2\" name=\"hand\"><position x=\"1\" y=\"0\" z=\"0\" /><rotation angle=\"0\"><axis x=\"1\" y=\"0\" z=\"0\" /></rotation></bone>" +
            "</bones><bonehierarchy><boneparent bone=\"arm\" parent=\"root\" /><boneparent bone=\"hand\" parent=\"arm\" /></bonehierarchy></skeleton>";

        /// <summary>
        /// The diffuse line carries a fourth value, and the specular line a fourth shininess value
        /// of 25; the texture sits inside a nested texture_unit block.
        /// </summary>
        public const string Material =
            "material hull\n{\n technique\n {\n  pass\n  {\n" +
            "   ambient 0.5 0.5 0.5\n   diffuse 1 0 0 1\n   specular 0.3 0.3 0.3 25\n" +
            "   texture_unit\n   {\n    texture hull.png\n   }\n  }\n }\n}\n";

        /// <summary>
        /// Creates a new lower-case folder with a.mesh.xml, a.skeleton.xml and a.material
        /// </summary>
        public static string Folder(string mesh = null)
        {
            // A random name keeps each call's files apart from every other test's files.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // A null argument writes the shared mesh, and a string replaces it.
            File.WriteAllText(Path.Combine(dir, "a.mesh.xml"), mesh ?? Mesh);
            File.WriteAllText(Path.Combine(dir, "a.skeleton.xml"), Skeleton);
            File.WriteAllText(Path.Combine(dir, "a.material"), Material);
            return dir;
        }

        /// <summary>
        /// Parses the folder's mesh and material as btnParse_Click does
        /// </summary>
        public static OgreXmlParser Parse(string dir, string file = "a.mesh.xml")
        {
            OgreXmlParser p = new OgreXmlParser();
            // The material path stays a.material whichever file is parsed.
            p.Parse(Path.Combine(dir, file), Path.Combine(dir, "a.material"));
            return p;
        }
    }
}
