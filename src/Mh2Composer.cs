/*
 * Writes a model's submesh names to a text file: a "! count" header line, then one submesh name
 * per line. The file goes into the given directory under the name held by the file property.
 */
using System.IO;
using System.Text;
using OgreXMLToSk2.Types;

namespace OgreXMLToSk2
{
    public class Mh2Composer
    {
        public string file
        {
            get
            {
                return _file;
            }
            set
            {
                // Case is ignored here, so "level" becomes "level.mh2" while "Level.MH2" is kept
                // as it is.
                if (value.ToLower().EndsWith(".mh2"))
                {
                    _file = value;
                }
                else
                {
                    _file = value + ".mh2";
                }
            }
        }

        private string _file = string.Empty;

        public Mh2Composer()
        {
        }

        public bool Compose(Model model, string directory)
        {
            if (model == null)
            {
                return false;
            }

            StringBuilder builder = new StringBuilder();
            builder.AppendLine(string.Format("! {0}", model.submeshes.Count));
            foreach (Mesh me in model.submeshes)
            {
                builder.AppendLine(me.name);
            }
            // With an empty directory the text is built but not written, and true is still
            // returned.
            if (!string.IsNullOrEmpty(directory))
            {
                File.WriteAllText(Path.Combine(directory, this.file), builder.ToString());
            }
            return true;
        }
    }
}
