/*
 * Writes each submesh of a model as its own OBJ text file, optionally shifting vertices first and
 * pointing to a shared material library. Compose checks the model, applies Relocate, works out the
 * mtllib path prefix, then for each submesh emits vertices, normals, texture coordinates and faces
 * in that order. The composer's properties (culture, index base, relocation vector, UV flip,
 * executable directory) are read during Compose and must be set before it is called.
 */
namespace OgreXMLToSk2
{
    using OgreXMLToSk2.Types;
    using System.Globalization;
    using System.IO;
    using System.Text;

    public class ObjComposer
    {
        public CultureInfo ci { get; set; }

        /// <summary>
        /// When false, which is the default, the model's zero-based indices are written plus one,
        /// since OBJ indices start at 1.
        /// </summary>
        public bool startIndexZero { get; set; }

        /// <summary>
        /// Added to every vertex of every submesh; null or (0, 0, 0) leaves the vertices as they
        /// are.
        /// </summary>
        public Vec3f relocationVector { get; set; }

        /// <summary>
        /// When true, each texture coordinate is written with u and v swapped.
        /// </summary>
        public bool flipUV { get; set; }

        /// <summary>
        /// Base directory against which the output directory is made relative for the mtllib line.
        /// </summary>
        public string executableDirectory { get; set; }

        public ObjComposer()
        {
            ci = new CultureInfo("en-US");
            this.startIndexZero = false;
        }

        /// <summary>
        /// Changes the model's vertex lists in place, so calling Compose twice on the same model
        /// shifts the vertices twice.
        /// </summary>
        private void Relocate(Model model)
        {
            if (relocationVector != null)
            {
                if (relocationVector.x != 0 ||
                    relocationVector.y != 0 ||
                    relocationVector.z != 0)
                {
                    foreach (Mesh me in model.submeshes)
                    {
                        for (int i = 0; i < me.vertices.Count; i++)
                        {
                            me.vertices[i] = me.vertices[i] + relocationVector;
                        }
                    }
                }
            }
        }

        public bool Compose(Model model, string directory)
        {
            if (model == null)
            {
                return false;
            }
            else if (model.submeshes == null || model.submeshes.Count == 0)
            {
                return false;
            }
            Relocate(model);

            string materialLibPath = string.Empty;
            // When the output directory lies under the executable directory, mtllib gets a path
            // relative to it. For example "C:\app" or "C:\app\" with "C:\app\out\lvl" give
            // "out/lvl/", and the executable directory itself gives none. Both paths end in one
            // separator here, so a sibling such as "C:\app2" is not taken as lying under "C:\app".
            if (!string.IsNullOrEmpty(executableDirectory) && !string.IsNullOrEmpty(directory))
            {
                string exeDir = executableDirectory.Replace('/', '\\').TrimEnd('\\') + @"\";
                string dir = directory.Replace('/', '\\').TrimEnd('\\') + @"\";
                if (dir.StartsWith(exeDir))
                {
                    materialLibPath = dir.Substring(exeDir.Length).Replace('\\', '/');
                }
            }

            foreach (Mesh me in model.submeshes)
            {
                StringBuilder builder = new StringBuilder();
                builder.AppendLine("# OBJ File");
                builder.AppendLine("# created with ObjComposer for Shoot em' up");
                builder.AppendLine();
                builder.AppendLine("# Data start");
                builder.AppendLine(string.Format("# Mesh name: {0}", me.name));
                // The library file is named from the model rather than the submesh, so all
                // submeshes refer to one library; e.g. model "ship" with prefix "out/lvl/" gives
                // "mtllib out/lvl/ship.mtl".
                if (model.materials != null && model.materials.Count > 0)
                {
                    builder.AppendLine();
                    builder.AppendLine("# Material Library");
                    builder.AppendLine(string.Format("mtllib {1}{0}.mtl", model.name, materialLibPath));
                }
                builder.AppendLine();
                builder.AppendLine(string.Format("# {0} vertices", me.vertices.Count));
                foreach (Vec3f v in me.vertices)
                {
                    builder.AppendLine(string.Format(this.ci, "v {0} {1} {2}", v.x, v.y, v.z));
                }
                builder.AppendLine();
                builder.AppendLine(string.Format("# {0} normals", me.normals.Count));
                foreach (Vec3f n in me.normals)
                {
                    builder.AppendLine(string.Format(this.ci, "vn {0} {1} {2}", n.x, n.y, n.z));
                }
                builder.AppendLine();
                builder.AppendLine(string.Format("# {0} texcoords", me.texcoords.Count));
                foreach (TexCoord t in me.texcoords)
                {
                    if (flipUV == true)
                    {
                        // Swapped order: a coordinate with u 0.2 and v 0.7 is written as "vt 0.7
                        // 0.2 0".
                        builder.AppendLine(string.Format(this.ci, "vt {0} {1} {2}", t.v, t.u, 0));
                    }
                    else
                    {
                        builder.AppendLine(string.Format(this.ci, "vt {0} {1} {2}", t.u, t.v, 0));
                    }
                }
                builder.AppendLine();
                builder.AppendLine(string.Format("# {0} faces", me.faces.Count));
                // A single usemtl line applies the submesh's material to all of its faces.
                builder.AppendLine(string.Format("usemtl {0}", me.material));
                for (int f = 0; f < me.faces.Count; f++)
                {
                    Face face = me.faces[f];
                    int nodeCount = 0;
                    builder.Append("f ");
                    foreach (FaceNode node in face.nodes)
                    {
                        int? vertexIndex = node.vertexIndex;
                        int? normalIndex = node.normalIndex;
                        int? texCoordIndex = node.textureCoordIndex;

                        if (!startIndexZero)
                        {
                            if (vertexIndex != null)
                            {
                                vertexIndex = vertexIndex + 1;
                            }
                            if (normalIndex != null)
                            {
                                normalIndex = normalIndex + 1;
                            }
                            if (texCoordIndex != null)
                            {
                                texCoordIndex = texCoordIndex + 1;
                            }
                        }

                        // Builds "v/t/n " with an empty slot for each missing index, e.g. vertex
                        // 4, no texture coordinate and normal 4 with one-based output give "5//5
                        // ".
                        string faceNode = string.Format("{0}/{1}/{2} ", vertexIndex.HasValue ? (object)vertexIndex.Value : string.Empty, texCoordIndex.HasValue ? (object)texCoordIndex.Value : string.Empty, normalIndex.HasValue ? (object)normalIndex.Value : string.Empty);
                        // Nodes are appended to one "f" line until the count reaches
                        // vertexcountPerFace; the last node loses its trailing space and ends the
                        // line, so a triangle yields "f 1/1/1 2/2/2 3/3/3".
                        if (++nodeCount == face.vertexcountPerFace)
                        {
                            builder.AppendLine(faceNode.Trim());
                        }
                        else
                        {
                            builder.Append(faceNode);
                        }
                    }
                }
                builder.AppendLine("# data end");

                // Each file is named after its submesh; with an empty directory the text is built
                // but nothing is written.
                if (!string.IsNullOrEmpty(directory))
                {
                    File.WriteAllText(Path.Combine(directory, me.name + ".obj"), builder.ToString());
                }
            }
            return true;
        }
    }
}
