using System.IO;
using Xunit;

namespace OgreXMLToSk2.Tests
{
    public class ParseTests
    {
        [Fact]
        public void ParseReadsMeshSkeletonAndMaterial()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "a.mesh.xml"), "<mesh><submeshes><submesh material=\"m\"><faces><face v1=\"0\" v2=\"1\" v3=\"2\" /></faces><geometry><vertexbuffer positions=\"true\"><vertex><position x=\"1.5\" y=\"0\" z=\"0\" /></vertex><vertex><position x=\"0\" y=\"2\" z=\"0\" /></vertex><vertex><position x=\"0\" y=\"0\" z=\"3\" /></vertex></vertexbuffer></geometry></submesh></submeshes></mesh>");
            File.WriteAllText(Path.Combine(dir, "a.skeleton.xml"), "<skeleton><bones><bone id=\"0\" name=\"root\"><position x=\"0\" y=\"1\" z=\"0\" /><rotation angle=\"1.5707963\"><axis x=\"0\" y=\"0\" z=\"1\" /></rotation></bone><bone id=\"1\" name=\"arm\"><position x=\"0\" y=\"2\" z=\"0\" /><rotation angle=\"0\"><axis x=\"1\" y=\"0\" z=\"0\" /></rotation></bone></bones><bonehierarchy><boneparent bone=\"arm\" parent=\"root\" /></bonehierarchy></skeleton>");
            File.WriteAllText(Path.Combine(dir, "a.material"), "material m\n{\n ambient 0.5 0.5 0.5 1\n texture a.png\n}\n");

            OgreXmlParser p = new OgreXmlParser();
            p.Parse(Path.Combine(dir, "a.mesh.xml"), Path.Combine(dir, "a.material"));

            Assert.Equal(1.5f, p.model.submeshes[0].vertices[0].x);
            Assert.Equal(3, p.model.submeshes[0].faces[0].nodes.Count);
            Assert.Equal(0.5f, p.model.materials["m"].ka.y);
            Assert.Equal("a.png", p.model.materials["m"].colorTexture);
            Assert.Equal(-2f, p.skeleton.bones["arm"].position.x, 4);
            Assert.Equal(1f, p.skeleton.bones["arm"].position.y, 4);
            Assert.Equal(0, p.skeleton.bones["arm"].parent);
        }
    }
}
