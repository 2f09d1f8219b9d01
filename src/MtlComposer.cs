using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using OgreXMLToSk2.Types;
using System.Globalization;

namespace OgreXMLToSk2
{
    public class MtlComposer
    {
        /// <summary>
        /// CultureInfo for formatting floating numbers with a dot
        /// </summary>
        public CultureInfo ci { get; set; }
        /// <summary>
        /// Path to the folder of this executable used as a prefix path for texture maps
        /// to trim any relative paths.
        /// </summary>
        public String executableDirectory { get; set; }
        public MtlComposer()
        {
            // en-US formatting writes decimals with a dot whatever the machine culture, so 0.5
            // never appears as "0,5" in the file.
            ci = new CultureInfo("en-US");
        }
        public Boolean Compose(Model model, String directory)
        {
            Dictionary<String, Material> mats = model.materials;
            // With no materials nothing is written and the caller gets false.
            if(mats == null || mats.Count == 0)
                return false;
            String extraPath = String.Empty;
            if ( String.IsNullOrEmpty(executableDirectory) == false
                && String.IsNullOrEmpty(directory) == false )
            {
                // The texture prefix is the output folder relative to the executable folder, plus
                // a trailing separator. For example, executable "C:\app" or "C:\app\" and directory
                // "C:\app\models\ship" give "models/ship/", and "C:\app" itself gives none. Both
                // paths end in one separator, so a sibling such as "C:\app2" gets no prefix.
                String exeDir = executableDirectory.Replace('/', '\\').TrimEnd('\\') + "\\";
                String dir = directory.Replace('/', '\\').TrimEnd('\\') + "\\";
                if ( dir.StartsWith(exeDir) )
                {
                    // Backslashes become forward slashes in the texture paths written to the file.
                    extraPath = dir.Substring(exeDir.Length).Replace('\\', '/');
                }
            }
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("# MTL File");
            sb.AppendLine("# created with MtlComposer for Shoot Em' Up");
            sb.AppendLine();
            sb.AppendLine(String.Format("# Material count: {0}", mats.Count));
            foreach ( KeyValuePair<String, Material> m in mats )
            {
                sb.AppendLine();
                sb.AppendLine(String.Format("newmtl {0}", m.Key) );
                if ( m.Value.ka != null )
                {
                    sb.AppendLine(String.Format(ci, "Ka {0} {1} {2}", m.Value.ka.x, m.Value.ka.y, m.Value.ka.z));
                }
                if ( m.Value.kd != null )
                {
                    sb.AppendLine(String.Format(ci, "Kd {0} {1} {2}", m.Value.kd.x, m.Value.kd.y, m.Value.kd.z));
                }
                if ( m.Value.ks != null )
                {
                    sb.AppendLine(String.Format(ci, "Ks {0} {1} {2}", m.Value.ks.x, m.Value.ks.y, m.Value.ks.z));
                }
                // A shininess of exactly 0 is treated as unset and the Ns line is left out.
                if ( m.Value.ns != 0.0f )
                {
                    sb.AppendLine(String.Format(ci, "Ns {0}", m.Value.ns));
                }
                if ( String.IsNullOrEmpty(m.Value.colorTexture) == false )
                {
                    // The folder prefix comes before the texture name, so the texture path is
                    // resolved from the executable folder.
                    sb.AppendLine(String.Format(ci, "map_Kd {1}{0}", m.Value.colorTexture, extraPath));
                }
                if ( String.IsNullOrEmpty(m.Value.normalTexture) == false )
                {
                    sb.AppendLine(String.Format(ci, "bump {1}{0}", m.Value.normalTexture, extraPath));
                }
            }

            // With an empty directory the text is built but never saved, and the method still
            // returns true.
            if ( String.IsNullOrEmpty(directory) == false )
                File.WriteAllText(Path.Combine(directory, model.name + ".mtl"), sb.ToString());
            return true;
        }
    }
}
