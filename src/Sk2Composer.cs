/*
 * Writes a skeleton as one text file: a "! count" header, then for each bone its key, index, name,
 * position, a fixed line of six zeros, its parent and its child indices. Bone positions can first
 * be shifted by relocationVector; this changes the skeleton's bones in place, so repeated Compose
 * calls shift them again. Both the file property and the directory must be non-empty for anything
 * to be written.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using OgreXMLToSk2.Types;

namespace OgreXMLToSk2
{
    public class Sk2Composer
    {
        public string file
        {
            get
            {
                return _file;
            }
            set
            {
                // Case is ignored, so "hero" becomes "hero.sk2" while "Hero.SK2" is kept.
                if (value.ToLower().EndsWith(".sk2"))
                {
                    _file = value;
                }
                else
                {
                    _file = value + ".sk2";
                }
            }
        }

        private string _file = string.Empty;

        public CultureInfo ci { get; set; }

        public Vec3f relocationVector { get; set; }

        public Sk2Composer()
        {
            ci = new CultureInfo("en-US");
        }

        private void Relocate(Skeleton skeleton)
        {
            if (relocationVector != null)
            {
                if (relocationVector.x != 0 ||
                    relocationVector.y != 0 ||
                    relocationVector.z != 0)
                {
                    // Every bone receives the same offset, whatever its parent.
                    foreach (Bone bo in skeleton.bones.Values)
                    {
                        bo.position = bo.position + relocationVector;
                    }
                }
            }
        }

        public bool Compose(Skeleton skeleton, string directory)
        {
            if (skeleton == null)
            {
                return false;
            }
            Relocate(skeleton);

            StringBuilder builder = new StringBuilder();
            builder.AppendLine(string.Format("! {0}", skeleton.bones.Count));
            foreach (KeyValuePair<string, Bone> kvp in skeleton.bones)
            {
                builder.AppendLine();
                builder.AppendLine(string.Format("# {0}", kvp.Key));
                builder.AppendLine(kvp.Value.index.ToString());
                builder.AppendLine(kvp.Value.name);
                builder.AppendLine(string.Format(this.ci, "{0} {1} {2}", kvp.Value.position.x, kvp.Value.position.y, kvp.Value.position.z));
                builder.AppendLine("0 0 0 0 0 0");
                builder.AppendLine(kvp.Value.parent.ToString());
                // Child indices are written space-separated on one line, e.g. children 3 and 4
                // give "3 4 " with a trailing space; a bone without children gets "-1".
                if (kvp.Value.children.Count != 0)
                {
                    foreach (int child in kvp.Value.children)
                    {
                        builder.Append(string.Format("{0} ", child));
                    }
                    builder.AppendLine();
                }
                else
                {
                    builder.AppendLine("-1");
                }
            }

            // True is returned even when nothing is written.
            if (!string.IsNullOrEmpty(directory) && !string.IsNullOrEmpty(file))
            {
                File.WriteAllText(Path.Combine(directory, this.file), builder.ToString());
            }
            return true;
        }
    }
}
