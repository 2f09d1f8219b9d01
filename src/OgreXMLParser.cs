/*
 * Converts an Ogre XML export into Model and Skeleton objects. Parse takes either the .mesh.xml or
 * the .skeleton.xml path and derives the other by swapping the infix. It reads an optional
 * material script into a name-to-Material dictionary, hands that dictionary to ParseModel, then
 * reads the skeleton with ParseSkeleton. Number parsing shares the ci culture field, which each
 * reader resets before reading: en-US for materials, and for XML files a culture guessed from the
 * decimal separator in position attributes. After bones are read, each root bone starts a
 * recursive walk that composes every bone's local rotation and translation with its parent's
 * matrix and rewrites bone positions in the root's frame.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Media.Media3D;
using System.Xml;
using System.Globalization;
using OgreXMLToSk2.Types;

namespace OgreXMLToSk2
{
    /// <summary>
    /// Results of the last parse stay in model and skeleton. The two-argument Parse leaves them
    /// untouched when it returns early, so earlier results remain; the out-parameter overload
    /// clears them first.
    /// </summary>
    public class OgreXmlParser
    {
        /// <summary>
        /// Parsing uses an explicit culture so results do not depend on the machine's regional
        /// settings. The material file is read as en-US, and each XML file resets it before its
        /// numbers are read.
        /// </summary>
        private CultureInfo ci { get; set; }


        /// <summary>
        /// Null when the derived mesh file does not exist; otherwise holds every submesh in
        /// document order.
        /// </summary>
        public Model model { get; protected set; }

        public Skeleton skeleton { get; protected set; }

        /// <summary>
        /// Set true when any vertex had more than four bone assignments and was trimmed. Only the
        /// constructor sets it false, so it stays true across later Parse calls on the same
        /// instance.
        /// </summary>
        public bool normalizeWeights { get; protected set; }


        public OgreXmlParser()
        {
            this.ci = new CultureInfo("en-US");
            this.normalizeWeights = false;

        }

        // helper method for easier parsing
        public void Parse(string _meshfile, string _materialfile, out Model mdl, out Skeleton skel)
        {
            // Wrapper that returns the parsed results through out parameters. They are cleared
            // first, so they will be null if the inner call returned early or a file was missing.
            model = null;
            skeleton = null;
            Parse(_meshfile, _materialfile);
            mdl = model;
            skel = skeleton;
        }

        /// <summary>
        /// The path is lowercased before the existence check and the name swap. An empty path, a
        /// missing file or a path with neither suffix returns at once and leaves model and skeleton
        /// as they were.
        /// </summary>
        public void Parse(string _meshfile, string _materialfile)
        {
            if(string.IsNullOrEmpty(_meshfile))
            {
                return;
            }

            string file = _meshfile.ToLower();
            string meshFile = null;
            string skelFile = null;

            if(!File.Exists(file))
            {
                return;
            }

            // Example: hero.skeleton.xml gives hero.mesh.xml as the mesh path, and hero.mesh.xml
            // gives hero.skeleton.xml. The derived file may be absent, and the matching reader
            // then returns null.
            if(file.EndsWith(".skeleton.xml"))
            {
                skelFile = file;
                meshFile = file.Replace(".skeleton", ".mesh");
            }
            else if (file.EndsWith(".mesh.xml"))
            {
                meshFile = file;
                skelFile = file.Replace(".mesh", ".skeleton");
            }
            else
            {
                return;
            }

            // Stays null when there is no material path or the material file is missing;
            // ParseModel then keeps the Model's own materials value.
            Dictionary<string, Material> materials = null;
            if(!string.IsNullOrEmpty(_materialfile))
            {
                string matfile = _materialfile.ToLower();
                materials = ParseMaterials(matfile);
            }


            // Materials are read first because ParseModel stores the dictionary in the model. Each
            // reader sets ci for its own file, so this order does not mix cultures.
            model = ParseModel(meshFile, materials);
            skeleton = ParseSkeleton(skelFile);

        }

        /// <summary>
        /// Reads the material script line by line and dispatches on the first word of each
        /// trimmed line: "material", "ambient", "diffuse", "specular" and "texture". Lines
        /// starting with any other word, such as "scene_blend", or with braces, are ignored.
        /// Returns null when the file does not exist.
        /// </summary>
        private Dictionary<string, Material> ParseMaterials(string file)
        {
            if(!File.Exists(file))
            {
                return null;
            }

            Dictionary<string, Material> materials = new Dictionary<string, Material>();
            // A culture left by an earlier file with comma decimals must not read this file.
            ci = new CultureInfo("en-US");

            string[] lines = File.ReadAllLines(file);
            // current is null until the first material line. name holds the key for current, which
            // is stored when the next material line or the end of the file closes it.
            Material current = null;
            string name = string.Empty;

            for(int i = 0; i<lines.Length; i++)
            {
                string line = lines[i].Trim();
                if(line.Length == 0)
                {
                    continue;
                }
                // Every case except "material" writes into current, so these keywords must appear
                // after a "material" line.
                switch(line.Split(' ', '\t')[0])
                {
                    case "ambient":
                    {
                        // Skips the 7 characters of "ambient". The loop reads three values; the last
                        // one may end the line or be followed by an alpha value.
                        line = line.Substring(7).Trim();
                        // Example: "ambient 0.2 0.3 0.4 1.0" leaves "0.2 0.3 0.4 1.0". Each pass
                        // takes the text before the first space and then drops it, so x=0.2,
                        // y=0.3, z=0.4, and "1.0" is never read. With only two values, the third
                        // pass parses an empty string and float.Parse throws FormatException.
                        for(int j = 0; j<3; j++)
                        {
                            if(current.ka == null)
                            {
                                current.ka = new Vec3f();
                            }
                            // n is the index of the first space, or the length of the remaining
                            // text when no space is left, which is how the last value on the line
                            // is taken.
                            int n = line.IndexOf(' ') < 0 ? line.Length : line.IndexOf(' ');
                            string val = line.Substring(0, n).Trim();

                            switch(j)
                            {
                                case 0:
                                {
                                    current.ka.x = float.Parse(val, ci);
                                    break;
                                }
                                case 1:
                                {
                                    current.ka.y = float.Parse(val, ci);
                                    break;
                                }
                                case 2:
                                {
                                    current.ka.z = float.Parse(val, ci);
                                    break;
                                }
                            }
                            line = line.Substring(n).Trim();
                        }
                        break;
                    }
                    case "diffuse":
                    {
                        // Skips the 7 characters of "diffuse". Read like ambient.
                        line = line.Substring(7).Trim();
                        for (int j = 0; j < 3; j++)
                        {
                            if (current.kd == null)
                            {
                                current.kd = new Vec3f();
                            }
                            int n = line.IndexOf(' ') < 0 ? line.Length : line.IndexOf(' ');
                            string val = line.Substring(0, n).Trim();
                            switch (j)
                            {
                                case 0:
                                    {
                                        current.kd.x = float.Parse(val, ci);
                                        break;
                                    }
                                case 1:
                                    {
                                        current.kd.y = float.Parse(val, ci);
                                        break;
                                    }
                                case 2:
                                    {
                                        current.kd.z = float.Parse(val, ci);
                                        break;
                                    }
                            }
                            line = line.Substring(n).Trim();
                        }
                        break;
                    }
                    case "texture":
                    {
                        // Only "texture <name>" is taken; "texture_unit" and "technique" are other
                        // words.
                        if(line.Length >= 8)
                        {
                            char c = line[7];
                            if(c == ' ')
                            {
                                // Example: "texture wood.png" has a space at index 7, so
                                // colorTexture becomes "wood.png". A later texture line in the
                                // same material overwrites the earlier one.
                                current.colorTexture = line.Substring(8).Trim();
                            }
                        }

                        break;
                    }
                    case "specular":
                    {
                        // Skips the 8 characters of "specular". The shininess is the last value, after
                        // an optional alpha.
                        line = line.Substring(8).Trim();
                        // Example: "specular 0.5 0.5 0.5 1 64" leaves "1 64" after three passes,
                        // and the fourth pass takes the text after the last space, 64. With
                        // "specular 0.5 0.5 0.5 64" the remainder "64" has no space, so
                        // LastIndexOf returns -1 and Substring(0) again yields 64.
                        for(int j = 0; j<4; j++)
                        {
                            if(current.ks == null)
                            {
                                current.ks = new Vec3f();
                            }
                            int n = line.IndexOf(' ') < 0 ? line.Length : line.IndexOf(' ');
                            string val = line.Substring(0, n).Trim();
                            switch (j)
                            {
                                case 0:
                                    {
                                        current.ks.x = float.Parse(val, ci);
                                        break;
                                    }
                                case 1:
                                    {
                                        current.ks.y = float.Parse(val, ci);
                                        break;
                                    }
                                case 2:
                                    {
                                        current.ks.z = float.Parse(val, ci);
                                        break;
                                    }
                                case 3:
                                    {
                                        current.ns = float.Parse(line.Substring(line.LastIndexOf(' ') + 1), ci);
                                        break;
                                    }
                            }
                            line = line.Substring(n).Trim();
                        }
                        break;
                    }
                    case "material":
                    {
                        // A new material header closes the previous one. The dictionary indexer is
                        // used, so a repeated name replaces the earlier material instead of
                        // throwing.
                        if(current != null)
                        {
                            materials[name] = current;
                        }
                        current = new Material();
                        // "material" is eight characters long, so "material Body" gives the key
                        // "Body".
                        name = line.Substring(8).Trim();

                        break;
                    }
                    default: break;


                }
                    

                    
                   
            }

            // Stores the last open material, which no following header closes.
            if(current != null)
            {
                materials[name] = current;
            }
            return materials;
        }

        /// <summary>
        /// Picks a parsing culture from the first position attribute that holds a comma or a
        /// period. A comma selects de-AT, whose decimal separator is a comma, and a period selects
        /// en-US. Attributes with neither, such as x="0", are skipped. Example: x="0" y="1,5"
        /// returns de-AT. With no positions, or only integers, it returns en-US.
        /// </summary>
        private CultureInfo UpdateCultureInfo(XmlDocument doc)
        {
            XmlNodeList l = doc.SelectNodes("//position");
            foreach(XmlNode n in l)
            {
                foreach(XmlAttribute a in n.Attributes)
                {
                    if(a.Value.Contains(","))
                    {
                        return new CultureInfo("de-AT");
                    }
                    else if(a.Value.Contains("."))
                    {
                        return new CultureInfo("en-US");
                    }
                }
            }
            return new CultureInfo("en-US");
        }

        /// <summary>
        /// Builds one Mesh per submesh element. Within a submesh, vertex streams are collected from
        /// every vertexbuffer and faces become lists of indices. Bone assignments are summed,
        /// capped at four per vertex and filled in for vertices that have none. Returns null when
        /// the file does not exist.
        /// </summary>
        private Model ParseModel(string file, Dictionary<string, Material> materials)
        {
            if(!File.Exists(file))
            {
                return null;
            }

            XmlDocument doc = new XmlDocument();
            doc.Load(file);

            // Must run before any number in this document is read, since ci may still hold the
            // culture of the material file or of a previous document.
            ci = UpdateCultureInfo(doc);

            Model model = new Model();
            if(materials != null)
            {
                model.materials = materials;
            }

            XmlNodeList nodelistSubmeshes = doc.GetElementsByTagName("submesh");
            foreach(XmlNode n in nodelistSubmeshes)
            {
                Mesh mesh = new Mesh();
                mesh.material = n.Attributes["material"].Value;
                // A submesh with no child elements is added with only its material name.
                if(!n.HasChildNodes)
                {
                    model.submeshes.Add(mesh);
                    continue;
                }

                // These record whether any vertexbuffer in this submesh carried the stream. The
                // per-buffer flags below decide what is read from each buffer, while these decide
                // which index fields each face node gets.
                bool hasPositions = false;
                bool hasNormals = false;
                bool hasTexcoords = false;

                XmlNodeList geometryNodes = n.SelectNodes(".//vertexbuffer");
                foreach(XmlNode geometryNode in geometryNodes)
                {
                    bool positions = false;
                    bool normals = false;
                    bool texcoords = false;
                    bool tangents = false;
                    bool binormals = false;
                    if(geometryNode.Attributes["positions"] != null && geometryNode.Attributes["positions"].Value.ToLower().Equals("true"))
                    {
                        positions = hasPositions = true;
                    }
                    if(geometryNode.Attributes["normals"] != null && geometryNode.Attributes["normals"].Value.ToLower().Equals("true"))
                    {
                        normals = hasNormals = true;
                    }
                    // texture_coords is matched against "1", so only buffers declaring exactly one
                    // texture coordinate set are read, and only the first texcoord element of each
                    // vertex is taken.
                    if(geometryNode.Attributes["texture_coords"] != null && geometryNode.Attributes["texture_coords"].Value.ToLower().Equals("1"))
                    {
                        texcoords = hasTexcoords = true;
                    }
                    if(geometryNode.Attributes["tangents"] != null && geometryNode.Attributes["tangents"].Value.ToLower().Equals("true"))
                    {
                        tangents = true;
                    }
                    if(geometryNode.Attributes["binormals"] != null && geometryNode.Attributes["binormals"].Value.ToLower().Equals("true"))
                    {
                        binormals = true;
                    }

                    XmlNodeList vertexList = geometryNode.SelectNodes(".//vertex");
                    // Streams are appended in vertex order, so the i-th entries of vertices,
                    // normals and texcoords belong to the same vertex when they come from the same
                    // buffers.
                    foreach(XmlNode vertexNode in vertexList)
                    {
                        if (positions)
                        {
                            XmlNode node = vertexNode.SelectSingleNode("./position");
                            float x = float.Parse(node.Attributes["x"].Value, ci);
                            float y = float.Parse(node.Attributes["y"].Value, ci);
                            float z = float.Parse(node.Attributes["z"].Value, ci);
                            mesh.vertices.Add(new Vec3f { x = x, y = y, z = z });
                        }
                        if(normals)
                        {
                            XmlNode node = vertexNode.SelectSingleNode("./normal");
                            float x = float.Parse(node.Attributes["x"].Value, ci);
                            float y = float.Parse(node.Attributes["y"].Value, ci);
                            float z = float.Parse(node.Attributes["z"].Value, ci);
                            mesh.normals.Add(new Vec3f { x = x, y = y, z = z });
                        }
                        if(texcoords)
                        {
                            XmlNode node = vertexNode.SelectSingleNode("./texcoord");
                            float u = float.Parse(node.Attributes["u"].Value, ci);
                            float v = float.Parse(node.Attributes["v"].Value, ci);
                            mesh.texcoords.Add(new TexCoord { u = u, v = v });
                        }
                        if(tangents)
                        {
                            XmlNode node = vertexNode.SelectSingleNode("./tangent");
                            float x = float.Parse(node.Attributes["x"].Value, ci);
                            float y = float.Parse(node.Attributes["y"].Value, ci);
                            float z = float.Parse(node.Attributes["z"].Value, ci);
                            mesh.tangents.Add(new Vec3f { x = x, y = y, z = z });
                        }
                        if(binormals)
                        {
                            XmlNode node = vertexNode.SelectSingleNode("./binormal");
                            float x = float.Parse(node.Attributes["x"].Value, ci);
                            float y = float.Parse(node.Attributes["y"].Value, ci);
                            float z = float.Parse(node.Attributes["z"].Value, ci);
                            mesh.binormals.Add(new Vec3f { x = x, y = y, z = z });
                        }
                    }
                }

                XmlNodeList faceList = n.SelectNodes(".//face");
                foreach(XmlNode faceNode in faceList)
                {
                    Face face = new Face();

                    // Every attribute of a face is taken as an index, in attribute order, so a
                    // face with v1, v2 and v3 gives three nodes and a vertexcountPerFace of 3. The
                    // same index serves position, normal and texcoord because the streams are
                    // parallel per vertex; a stream the submesh lacks gets null.
                    foreach(XmlAttribute attr in faceNode.Attributes)
                    {
                        int index = int.Parse(attr.Value, ci);
                        face.nodes.Add(new FaceNode {
                            vertexIndex = (hasPositions) ? (int?)index : null,
                            normalIndex = (hasNormals) ? (int?)index : null,
                            textureCoordIndex =(hasTexcoords) ? (int?)index : null
                        });
                        
                        face.vertexcountPerFace++;
                    }

                    mesh.faces.Add(face);
                }

                XmlNodeList boneAssignments = n.SelectNodes(".//vertexboneassignment");
                foreach(XmlNode boneAssignment in boneAssignments)
                {
                    int vertexIndex = int.Parse(boneAssignment.Attributes["vertexindex"].Value, ci);
                    int boneIndex = int.Parse(boneAssignment.Attributes["boneindex"].Value, ci);
                    float weight = float.Parse(boneAssignment.Attributes["weight"].Value, ci);

                    // Repeated entries for the same vertex and bone are summed: two assignments of
                    // bone 2 to vertex 5 with weights 0.3 and 0.2 give 0.5.
                    if(!mesh.boneassignments.ContainsKey(vertexIndex))
                    {
                        mesh.boneassignments[vertexIndex] = new BoneInfoDictionary();
                    }
                    if(!mesh.boneassignments[vertexIndex].ContainsKey(boneIndex))
                    {
                        mesh.boneassignments[vertexIndex][boneIndex] = 0f;
                    }

                    mesh.boneassignments[vertexIndex][boneIndex] += weight;
                }

                // Check for vertices without a boneassignment or a boneassignment with more than 4 bones
                for(int i = 0; i<mesh.vertices.Count; i++)
                {
                    if(mesh.boneassignments.ContainsKey(i))
                    {
                        BoneInfoDictionary bone_dict = mesh.boneassignments[i];
                        // Sets of four bones or fewer are kept as read; only larger sets are
                        // trimmed.
                        if(bone_dict.Count <= 4)
                        {
                            continue;
                        }
                        // shrink the vertex bone info to the 4 highest weights
                        normalizeWeights = true;

                        BoneInfoDictionary reduced_dict = new BoneInfoDictionary();
                        // Picks the largest remaining weight four times and removes it from
                        // bone_dict after each pick. Example: weights {1:0.4, 2:0.3, 3:0.1, 4:0.1,
                        // 5:0.1} keep bones 1 and 2, then the two 0.1 entries met first in
                        // enumeration, since only a strictly greater weight replaces the current
                        // pick. The kept weights then sum to 0.9 instead of 1.0.
                        for (int j = 0; j<4; j++)
                        {
                            int highest_bone_index = 0;
                            float highest_weight = 0f;
                            foreach(KeyValuePair<int, float> pair in bone_dict)
                            {
                                if(pair.Value > highest_weight)
                                {
                                    highest_weight = pair.Value;
                                    highest_bone_index = pair.Key;
                                }
                            }
                            reduced_dict[highest_bone_index] = highest_weight;
                            bone_dict.Remove(highest_bone_index);
                        }

                        // override this vertex info with the new one we created
                        mesh.boneassignments[i] = reduced_dict;

                    }

                    // A vertex that no assignment names is bound fully to bone 0 with weight 1, so
                    // every vertex index from 0 to vertices.Count - 1 ends with an entry.
                    if(!mesh.boneassignments.ContainsKey(i))
                    {
                        BoneInfoDictionary dict = new BoneInfoDictionary();
                        dict[0] = 1f;
                        mesh.boneassignments[i] = dict;
                    }
                }

                model.submeshes.Add(mesh);
            }

            XmlNodeList submeshnames = doc.GetElementsByTagName("submeshname");
            // Names come from submeshname elements only when their count equals the submesh count,
            // and each index attribute selects the submesh to name. Otherwise every submesh is
            // named by its position: submesh0, submesh1 and so on.
            if(submeshnames != null && model.submeshes.Count == submeshnames.Count)
            {
                for (int i = 0; i<submeshnames.Count; i++)
                {
                    int index = int.Parse(submeshnames[i].Attributes["index"].Value, ci);
                    model.submeshes[index].name = submeshnames[i].Attributes["name"].Value;
                }
            }
            else
            {
                for(int i = 0; i<model.submeshes.Count; i++)
                {
                    model.submeshes[i].name = string.Format("submesh{0}", i);
                }
            }

            return model;
        }

        /// <summary>
        /// Reads bones keyed by name, links parents and children by bone index, then rewrites
        /// positions by walking down from every root bone. Returns null when the file does not
        /// exist.
        /// </summary>
        private Skeleton ParseSkeleton(string file)
        {
            if(!File.Exists(file))
            {
                return null;
            }

            XmlDocument doc = new XmlDocument();
            doc.Load(file);

            ci = UpdateCultureInfo(doc);

            Skeleton skeleton = new Skeleton();

            XmlNodeList bonesList = doc.GetElementsByTagName("bone");
            foreach(XmlNode n in bonesList)
            {
                Bone bone = new Bone();
                // bone.index comes from the id attribute and is the value that parent links and
                // children lists use. The dictionary is keyed by name, so a repeated name keeps
                // the last bone.
                bone.index = int.Parse(n.Attributes["id"].Value, ci);
                bone.name = n.Attributes["name"].Value;

                XmlNode position = n.SelectSingleNode("./position");
                float x = float.Parse(position.Attributes["x"].Value, ci);
                float y = float.Parse(position.Attributes["y"].Value, ci);
                float z = float.Parse(position.Attributes["z"].Value, ci);
                bone.position = new Vec3f { x = x, y = y, z = z };

                XmlNode rotation = n.SelectSingleNode("./rotation");
                float angle = float.Parse(rotation.Attributes["angle"].Value, ci);
                // The stored angle is later passed to the WPF Quaternion constructor, which takes
                // degrees.
                bone.angle = angle.Rad2Deg();

                // The first child element of rotation is read as the axis.
                XmlNode axis = rotation.FirstChild;

                x = float.Parse(axis.Attributes["x"].Value, ci);
                y = float.Parse(axis.Attributes["y"].Value, ci);
                z = float.Parse(axis.Attributes["z"].Value, ci);
                bone.axis = new Vec3f { x = x, y = y, z = z };

                skeleton.bones[bone.name] = bone;
            }

            XmlNodeList boneparents = doc.GetElementsByTagName("boneparent");
            foreach(XmlNode n in boneparents)
            {
                string bone_name = n.Attributes["bone"].Value;
                string parent_name = n.Attributes["parent"].Value;

                // Both names must already be in bones; an unknown name makes the dictionary
                // indexer throw KeyNotFoundException.
                skeleton.bones[bone_name].parent = skeleton.bones[parent_name].index;
                skeleton.bones[parent_name].children.Add(skeleton.bones[bone_name].index);
                
            }

            // update all of the root bones
            // go through all children recursively
            foreach (Bone b in skeleton.bones.Values)
            {
                // Only bones with parent -1 start a walk; every other bone is reached through
                // CorrectPosition from its root.
                if(b.parent != -1)
                {
                    // not a root bone
                    continue;
                }

                Vector3D axisVector = new Vector3D(b.axis.x, b.axis.y, b.axis.z);
                Quaternion rotation = new Quaternion(axisVector, b.angle);

                Vector3D posVector = new Vector3D(b.position.x, b.position.y, b.position.z);

                // Rotate then Translate on the identity gives rotation followed by translation for
                // a row vector. Mapping the origin through it yields the translation alone, so a
                // root bone's position is unchanged, and the matrix is kept for its children.
                Matrix3D transformations = new Matrix3D();
                transformations.Rotate(rotation);
                transformations.Translate(posVector);

                b.transformations = transformations;

                Point4D pnt = new Point4D(0, 0, 0, 1);
                // Position update
                pnt = Point4D.Multiply(pnt, b.transformations);
                b.position.x = (float)pnt.X;
                b.position.y = (float)pnt.Y;
                b.position.z = (float)pnt.Z;
                // The root's transformations must be set before this call, since each child
                // appends its parent's matrix.
                CorrectPosition(skeleton.bones, b);
            }

            return skeleton;
        }

        /// <summary>
        /// Depth-first walk from parent. Each call scans every bone for those whose parent equals
        /// parent.index rather than using the children list. A child's matrix is its own rotation
        /// and translation followed by the parent's full matrix, and its position becomes the
        /// origin mapped through that matrix.
        /// </summary>
        private void CorrectPosition(Dictionary<string, Bone> bones, Bone parent)
        {
            // Update the transformations of each child bone relative to its parent
            foreach(Bone b in bones.Values)
            {
                if(b.parent != parent.index)
                {
                    // it's a foreign child
                    continue;
                }

                Quaternion rotation = new Quaternion(new Vector3D(b.axis.x, b.axis.y, b.axis.z), b.angle);

                Matrix3D transforms = new Matrix3D();
                transforms.Rotate(rotation);
                transforms.Translate(new Vector3D(b.position.x, b.position.y, b.position.z));

                // Append applies the parent's matrix after this bone's own, so the bone's rotation
                // and offset come first and the parent chain follows. Example: a child at (0,1,0)
                // under an unrotated parent at (2,0,0) ends at (2,1,0).
                transforms.Append(parent.transformations);
                b.transformations = transforms;

                Point4D pnt = new Point4D(0, 0, 0, 1);
                // position update
                pnt = Point4D.Multiply(pnt, b.transformations);
                b.position.x = (float)pnt.X;
                b.position.y = (float)pnt.Y;
                b.position.z = (float)pnt.Z;

                // Recursing after b.transformations is set lets b's children append it. The
                // positions read are still each bone's local values, since a bone is rewritten
                // only when its own parent is processed.
                CorrectPosition(bones, b);
            }
        }
    }
}
