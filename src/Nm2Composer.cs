/*
 * Writes one text file per submesh holding its tangent and binormal vectors, named after the
 * submesh with ".nm2" in the given directory. Numbers are formatted with the en-US culture held in
 * ci, so decimals use a point whatever the machine's locale. Compose returns false only for a
 * missing model or one without submeshes.
 */
using System.Globalization;
using System.IO;
using System.Text;
using OgreXMLToSk2.Types;

namespace OgreXMLToSk2
{
    public class Nm2Composer
    {
        public CultureInfo ci { get; set; }

        public Nm2Composer()
        {
            ci = new CultureInfo("en-US");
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

            foreach (Mesh me in model.submeshes)
            {
                // A submesh lacking either tangents or binormals produces no file and is skipped
                // silently; the two list counts are not compared with each other.
                if(me.binormals.Count != 0 && me.tangents.Count != 0)
                { 
                    StringBuilder builder = new StringBuilder();
                    builder.AppendLine("# NM2 File");
                    builder.AppendLine("# created with Nm2Composer for Shoot 'em Up");
                    builder.AppendLine("# holds tangent and binormal data");
                    builder.AppendLine();
                    builder.AppendLine("# Data start");
                    builder.AppendLine(string.Format("# Mesh name: {0}", me.name));
                    builder.AppendLine();
                    builder.AppendLine(string.Format("# {0} tangents", me.tangents.Count));
                    foreach (Vec3f tangent in me.tangents)
                    {
                        // Each tangent becomes one line, e.g. (1, 0, 0.5) gives "t 1 0 0.5".
                        builder.AppendLine(string.Format(ci, "t {0} {1} {2}", tangent.x, tangent.y, tangent.z));
                    }
                    builder.AppendLine();
                    builder.AppendLine(string.Format("# {0} binormals", me.binormals.Count));
                    foreach (Vec3f binormal in me.binormals)
                    {
                        builder.AppendLine(string.Format(ci, "b {0} {1} {2}", binormal.x, binormal.y, binormal.z));
                    }
                    builder.AppendLine();
                    builder.AppendLine("# Data end");

                    // An empty directory builds the text without writing it.
                    if (!string.IsNullOrEmpty(directory))
                    {
                        File.WriteAllText(Path.Combine(directory, me.name + ".nm2"), builder.ToString());
                    }
                }
            }
            return true;
        }
    }
}
