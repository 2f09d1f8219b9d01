/*
 * Checks what OgreXmlParser builds from the Input files: channels, faces, bone weights, materials,
 * skeleton positions, centres, and the cases that yield no model. Altered inputs come from string
 * replacement on Input.Mesh or from rewriting a.material, so each case differs from the shared
 * files by one change.
 */
using System.Collections.Generic;
using System.IO;
using OgreXMLToSk2.Types;
using Xunit;

namespace OgreXMLToSk2.Tests
{
    public class ParseTests
    {
        [Fact]
        public void ParseReadsMeshSkeletonAndMaterial()
        {
            string dir = Input.Folder();
            // Either file gives the same result, since the parser reads both the mesh and the
            // skeleton that share the base name a.
            foreach (string file in new[] { "a.mesh.xml", "a.skeleton.xml" })
            {
                OgreXmlParser p = Input.Parse(dir, file);

                Assert.Equal(new[] { "body", "submeshb" }, new[] { p.model.submeshes[0].name, p.model.submeshes[1].name });
                Mesh body = p.model.submeshes[0];
                Assert.Equal("hull", body.material);
                Assert.Equal(new float[] { 0, 4, -2 }, new[] { body.vertices[2].x, body.vertices[2].y, body.vertices[2].z });
                Assert.Equal(1f, body.normals[0].z);
                Assert.Equal(0.2f, body.texcoords[0].v);
                Assert.Equal(1f, body.tangents[0].x);
                Assert.Equal(1f, body.binormals[0].y);
                Assert.Equal(new int?[] { 2, 2, 2 }, new[] { body.faces[0].nodes[2].vertexIndex, body.faces[0].nodes[2].normalIndex, body.faces[0].nodes[2].textureCoordIndex });
                Assert.Equal(0.6f, body.boneassignments[0][1]);
                // The second submesh has no texcoords, so the corner's texcoord index is null.
                Assert.Null(p.model.submeshes[1].faces[0].nodes[0].textureCoordIndex);
                Assert.Equal("hull.png", p.model.materials["hull"].colorTexture);

                // The root turns a quarter about z, which turns the offsets of its child and grandchild
                Dictionary<string, Bone> bones = p.skeleton.bones;
                Assert.Equal(new float[] { 0, 1, 0 }, new[] { bones["root"].position.x, bones["root"].position.y, bones["root"].position.z });
                Assert.Equal(-2f, bones["arm"].position.x, 4);
                Assert.Equal(1f, bones["arm"].position.y, 4);
                Assert.Equal(-2f, bones["hand"].position.x, 4);
                Assert.Equal(2f, bones["hand"].position.y, 4);
                // Parents are resolved from the names in bonehierarchy to bone ids.
                Assert.Equal(new[] { -1, 0, 1 }, new[] { bones["root"].parent, bones["arm"].parent, bones["hand"].parent });
                Assert.Equal(new[] { 2 }, bones["arm"].children);
            }
        }

        [Fact]
        public void BoneAssignmentsAreReducedCompletedAndSummed()
        {
            OgreXmlParser p = Input.Parse(Input.Folder());

            // Five bones on a vertex keep the four highest and ask for normalized weights
            Assert.True(p.normalizeWeights);
            // The weights are 0.06, 0.4, 0.04, 0.3 and 0.2. The lowest, bone 2's 0.04, is dropped,
            // leaving a sum of 0.96, which is below 1.
            BoneInfoDictionary five = p.model.submeshes[1].boneassignments[0];
            Assert.Equal(new[] { 0, 1, 3, 4 }, new SortedSet<int>(five.Keys));
            // A vertex with no assignment goes to bone 0 with weight 1
            Assert.Equal(1f, p.model.submeshes[0].boneassignments[2][0]);
            Assert.Single(p.model.submeshes[0].boneassignments[2]);
            // Repeated assignments of one bone sum
            Assert.Equal(0.5f, p.model.submeshes[0].boneassignments[1][1]);
        }

        [Fact]
        public void CommaDecimalsAreRead()
        {
            // Only the numbers in Input.Mesh contain dots, so every decimal becomes
            // comma-separated.
            Mesh body = Input.Parse(Input.Folder(Input.Mesh.Replace('.', ','))).model.submeshes[0];

            Assert.Equal(0.1f, body.texcoords[0].u);
            Assert.Equal(0.6f, body.boneassignments[0][1]);
        }

        [Fact]
        public void SubmeshNamesThatDoNotMatchTheCountAreGenerated()
        {
            // One name is left for two submeshes, so both get generated names, including the
            // listed submeshb.
            string dir = Input.Folder(Input.Mesh.Replace("<submeshname name=\"body\" index=\"0\" />", string.Empty));
            Model model = Input.Parse(dir).model;

            Assert.Equal("submesh0", model.submeshes[0].name);
            Assert.Equal("submesh1", model.submeshes[1].name);
        }

        [Fact]
        public void NoModelFromAnEmptyPathAWrongSuffixOrAMissingFile()
        {
            string dir = Input.Folder();
            File.WriteAllText(Path.Combine(dir, "a.xml"), Input.Mesh);
            // Covers an empty path, a wrong suffix holding valid mesh content, and a file that
            // doesn't exist.
            foreach (string file in new[] { string.Empty, "a.xml", "b.mesh.xml" })
            {
                OgreXmlParser p = new OgreXmlParser();
                // The empty path is passed as it is, since combining it with dir would give the
                // folder path.
                p.Parse(file.Length == 0 ? file : Path.Combine(dir, file), Path.Combine(dir, "a.material"));
                Assert.Null(p.model);
                Assert.Null(p.skeleton);
            }

            // A skeleton whose mesh is missing is still read
            File.Delete(Path.Combine(dir, "a.mesh.xml"));
            OgreXmlParser alone = Input.Parse(dir, "a.skeleton.xml");
            Assert.Null(alone.model);
            Assert.Equal(3, alone.skeleton.bones.Count);
        }

        [Fact]
        public void MissingMaterialFileGivesNoMaterials()
        {
            string dir = Input.Folder();
            File.Delete(Path.Combine(dir, "a.material"));

            // A missing material file gives null rather than an empty dictionary.
            Assert.Null(Input.Parse(dir).model.materials);
        }

        [Fact]
        public void ColourLinesEndingAtTheirLastValueAreRead()
        {
            Material m = Input.Parse(Input.Folder()).model.materials["hull"];

            Assert.Equal(new[] { 0.5f, 0.5f, 0.5f }, new[] { m.ka.x, m.ka.y, m.ka.z });
            Assert.Equal(new[] { 1f, 0f, 0f }, new[] { m.kd.x, m.kd.y, m.kd.z });
            Assert.Equal(new[] { 0.3f, 0.3f, 0.3f }, new[] { m.ks.x, m.ks.y, m.ks.z });
            Assert.Equal(25f, m.ns);
        }

        [Fact]
        public void OtherMaterialKeywordsAreSkippedAndShininessIsTheLastSpecularValue()
        {
            string dir = Input.Folder();
            // Unknown keywords are skipped. Specular has five values here and Ns takes the last.
            // The texture line stands outside any texture_unit.
            File.WriteAllText(Path.Combine(dir, "a.material"), "material hull\n{\n scene_blend alpha_blend\n depth_write off\n" +
                " alpha_rejection greater_equal 128\n specular 0.3 0.3 0.3 1 25\n max_anisotropy 4\n texture hull.png\n}\n");
            Material m = Input.Parse(dir).model.materials["hull"];

            Assert.Equal(25f, m.ns);
            Assert.Equal("hull.png", m.colorTexture);
        }

        [Fact]
        public void CentresAndSubmeshNamesFollowTheParsedModel()
        {
            OgreXmlParser p = Input.Parse(Input.Folder());

            Vec3f center = p.model.center;
            // This matches the negated midpoint of the bounding box across all submeshes. x spans
            // 0 to 2, y 0 to 4 and z -2 to 0.5, giving a midpoint of (1, 2, -0.75). Body alone
            // would give z 1, so the second submesh's 0.5 counts.
            Assert.Equal(new[] { -1f, -2f, 0.75f }, new[] { center.x, center.y, center.z });
            Vec3f skeletonCenter = p.skeleton.center;
            // Bone positions span x -2 to 0 and y 1 to 2, so the negated midpoint is (1, -1.5).
            Assert.Equal(1f, skeletonCenter.x, 4);
            Assert.Equal(-1.5f, skeletonCenter.y, 4);

            // Default-named submeshes take the model name, with "_" and their position after the first
            p.model.submeshes[0].name = "submesh0";
            p.model.name = "ship";
            p.model.ResetSubmeshNames();
            Assert.Equal("ship", p.model.submeshes[0].name);
            Assert.Equal("ship_1", p.model.submeshes[1].name);
            p.model.submeshes[0].name = "body";
            // A name that isn't a generated one stays, whatever argument is passed.
            p.model.ResetSubmeshNames("boat");
            Assert.Equal("body", p.model.submeshes[0].name);
        }
    }
}
