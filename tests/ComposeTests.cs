/*
 * Runs each composer on the parsed test model and checks the text it writes. Files are read back
 * with carriage returns removed, so the expected strings hold on either line ending. Parsed names
 * the model "ship" and resets submesh names before any composer runs, which is why output files
 * are named after the model. Several tests compose twice into one folder; the later assertions see
 * only the newer output, because the second write replaces the first file.
 */
using System.IO;
using OgreXMLToSk2.Types;
using Xunit;

namespace OgreXMLToSk2.Tests
{
    public class ComposeTests
    {
        /// <summary>
        /// Parses the test input and names the model "ship" as btnCompose_Click does; the
        /// submeshes become body.* and ship_1.*, written to the folder "out" below the input
        /// </summary>
        static Model Parsed(out string dir, out string outDir)
        {
            // Input.Folder makes a new temp folder on every call, so each test, and each second
            // call to Parsed, works on its own files.
            dir = Input.Folder();
            outDir = Path.Combine(dir, "out");
            Directory.CreateDirectory(outDir);
            Model model = Input.Parse(dir).model;
            model.name = "ship";
            // Must come after the name is set: body keeps its name, while submeshb becomes ship_1,
            // the model name plus its position.
            model.ResetSubmeshNames();
            return model;
        }

        static string Read(string dir, string file)
        {
            // Stripping "\r" lets every expected string use "\n" alone.
            return File.ReadAllText(Path.Combine(dir, file)).Replace("\r", string.Empty);
        }

        [Fact]
        public void ObjFacesTexcoordsRelocationAndMaterialLibrary()
        {
            string dir, outDir;
            Model model = Parsed(out dir, out outDir);
            // With executableDirectory at the input folder, the mtllib path is written relative to
            // it: out/ship.mtl.
            new ObjComposer { executableDirectory = dir }.Compose(model, outDir);

            string obj = Read(outDir, "body.obj");
            Assert.Contains("mtllib out/ship.mtl\n", obj);
            Assert.Contains("v 0 4 -2\n", obj);
            Assert.Contains("vt 0.1 0.2 0\n", obj);
            // Indices are 1-based, with one vertex index repeated for position, texcoord and
            // normal, because each parsed corner indexes all channels alike.
            Assert.Contains("usemtl hull\nf 1/1/1 2/2/2 3/3/3\n", obj);
            // ship_1 has no texcoords, so the middle slot stays empty.
            Assert.Contains("f 1//1 2//2 3//3\n", Read(outDir, "ship_1.obj"));

            // A trailing separator gives the same relative path. An executableDirectory equal to
            // the output folder gives the bare file name. So does "ou", which is a string prefix
            // of "out" but not a folder containing it.
            new ObjComposer { executableDirectory = dir + Path.DirectorySeparatorChar }.Compose(model, outDir);
            Assert.Contains("mtllib out/ship.mtl\n", Read(outDir, "body.obj"));
            new ObjComposer { executableDirectory = outDir }.Compose(model, outDir);
            Assert.Contains("mtllib ship.mtl\n", Read(outDir, "body.obj"));
            new ObjComposer { executableDirectory = Path.Combine(dir, "ou") }.Compose(model, outDir);
            Assert.Contains("mtllib ship.mtl\n", Read(outDir, "body.obj"));

            // This model is composed without executableDirectory, so mtllib carries the bare name.
            model = Parsed(out dir, out outDir);
            new ObjComposer { startIndexZero = true, flipUV = true, relocationVector = new Vec3f { x = 1, y = 2, z = 3 } }.Compose(model, outDir);

            obj = Read(outDir, "body.obj");
            Assert.Contains("mtllib ship.mtl\n", obj);
            // The relocation is added to each position: (0, 4, -2) + (1, 2, 3) = (1, 6, 1).
            Assert.Contains("v 1 6 1\n", obj);
            // With flipUV, the first texcoord (0.1, 0.2) is written in swapped order.
            Assert.Contains("vt 0.2 0.1 0\n", obj);
            // startIndexZero makes face indices 0-based.
            Assert.Contains("f 0/0/0 1/1/1 2/2/2\n", obj);
        }

        [Fact]
        public void MtlHoldsColoursShininessAndTexture()
        {
            string dir, outDir;
            Model model = Parsed(out dir, out outDir);
            new MtlComposer { executableDirectory = dir }.Compose(model, outDir);

            // Ka comes from ambient and Kd from the first three diffuse values. Ks comes from the
            // first three specular values, and Ns from its fourth, 25.
            Assert.Contains("newmtl hull\nKa 0.5 0.5 0.5\nKd 1 0 0\nKs 0.3 0.3 0.3\nNs 25\nmap_Kd out/hull.png\n", Read(outDir, "ship.mtl"));

            // The texture path follows the same executableDirectory rules as mtllib.
            new MtlComposer { executableDirectory = dir + Path.DirectorySeparatorChar }.Compose(model, outDir);
            Assert.Contains("map_Kd out/hull.png\n", Read(outDir, "ship.mtl"));
            new MtlComposer { executableDirectory = outDir }.Compose(model, outDir);
            Assert.Contains("map_Kd hull.png\n", Read(outDir, "ship.mtl"));
            new MtlComposer { executableDirectory = Path.Combine(dir, "ou") }.Compose(model, outDir);
            Assert.Contains("map_Kd hull.png\n", Read(outDir, "ship.mtl"));
        }

        [Fact]
        public void Vm2WeightsAsReadAndNormalized()
        {
            string dir, outDir;
            Model model = Parsed(out dir, out outDir);
            new Vm2Composer().Compose(model, outDir);

            // Each line holds a vertex index, then bone and weight pairs. Vertex 0 keeps 0.2 and
            // 0.6 as read, summing to 0.8. Vertex 1's two 0.25 entries for bone 1 became 0.5.
            // Vertex 2 had no assignment and gets bone 0 with weight 1.
            Assert.Equal("0 0 0.2 1 0.6\n1 1 0.5\n2 0 1\n", Read(outDir, "body.vm2"));

            // Each weight is divided by its vertex's sum: 0.2 / 0.8 = 0.25, 0.6 / 0.8 = 0.75, 0.5
            // / 0.5 = 1.
            new Vm2Composer { normalizeWeights = true }.Compose(model, outDir);

            Assert.Equal("0 0 0.25 1 0.75\n1 1 1\n2 0 1\n", Read(outDir, "body.vm2"));
        }

        [Fact]
        public void Nm2OnlyForSubmeshesWithTangentsAndBinormals()
        {
            string dir, outDir;
            Model model = Parsed(out dir, out outDir);
            // ship_1 now has a tangent but still no binormals, so no nm2 file for it shows that
            // both lists are required.
            model.submeshes[1].tangents.Add(new Vec3f());
            new Nm2Composer().Compose(model, outDir);

            Assert.Contains("# 3 tangents\nt 1 0 0\n", Read(outDir, "body.nm2"));
            Assert.Contains("# 3 binormals\nb 0 1 0\n", Read(outDir, "body.nm2"));
            Assert.False(File.Exists(Path.Combine(outDir, "ship_1.nm2")));
        }

        [Fact]
        public void Mh2AndSk2ListSubmeshesAndBones()
        {
            string dir, outDir;
            Model model = Parsed(out dir, out outDir);
            new Mh2Composer { file = "ship" }.Compose(model, outDir);

            // A "! " line carries the submesh count, followed by one name per line in submesh
            // order.
            Assert.Equal("! 2\nbody\nship_1\n", Read(outDir, "ship.mh2"));

            // Parsing the mesh file also yields the skeleton from the file beside it.
            Skeleton skeleton = Input.Parse(dir).skeleton;
            new Sk2Composer { file = "ship", relocationVector = new Vec3f { x = 1, y = 0, z = 0 } }.Compose(skeleton, outDir);

            string sk2 = Read(outDir, "ship.sk2");
            // Each bone block holds a "#" line with its name, its index, its name, its position
            // plus the relocation ((0, 1, 0) + (1, 0, 0) = (1, 1, 0)), six zeros, its parent (-1
            // for the root) and its children, each followed by a space.
            Assert.StartsWith("! 3\n\n# root\n0\nroot\n1 1 0\n0 0 0 0 0 0\n-1\n1 \n", sk2);
            Assert.Contains("\n0\n2 \n\n# hand\n2\nhand\n", sk2);
            // The hand's parent is 1, and having no children it writes -1 on its children line.
            Assert.EndsWith("0 0 0 0 0 0\n1\n-1\n", sk2);
        }
    }
}
