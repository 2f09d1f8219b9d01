/*
 * Writes the per-vertex bone weights of each submesh that has bone assignments into its own ".vm2"
 * file. Each line holds a vertex index followed by bone-index and weight pairs, formatted with the
 * culture in ci. When normalizeWeights is set, the weights are first rescaled in place on the
 * model.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using OgreXMLToSk2.Types;

namespace OgreXMLToSk2
{
    public class Vm2Composer
    {
        public CultureInfo ci { get; set; }

        public bool normalizeWeights { get; set; }

        public Vm2Composer()
        {
            ci = new CultureInfo("en-US");
            this.normalizeWeights = false;
        }

        /// <summary>
        /// Divides each weight of a vertex by the sum of that vertex's weights so that they add up
        /// to 1; e.g. 0.5 and 1.5 become 0.25 and 0.75.
        /// </summary>
        private void NormalizeWeights(Model model)
        {
            float sum;
            List<int> keys;
            foreach (Mesh me in model.submeshes)
            {
                foreach (int vertexIndex in me.boneassignments.Keys)
                {
                    sum = 0.0f;
                    foreach (float weight in me.boneassignments[vertexIndex].Values)
                    {
                        sum += weight;
                    }
                    // The bone keys are copied to a list so that the loop rewriting the weights
                    // does not enumerate the dictionary it writes to.
                    keys = new List<int>();
                    foreach (int attachedBoneIndex in me.boneassignments[vertexIndex].Keys)
                    {
                        keys.Add(attachedBoneIndex);
                    }
                    foreach (int attachedBoneIndex in keys)
                    {
                        me.boneassignments[vertexIndex][attachedBoneIndex] = me.boneassignments[vertexIndex][attachedBoneIndex] / sum;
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

            if (this.normalizeWeights)
            {
                this.NormalizeWeights(model);
            }

            foreach (Mesh me in model.submeshes)
            {
                if (me.boneassignments.Count != 0)
                {
                    StringBuilder builder = new StringBuilder();

                    foreach (int vertexIndex in me.boneassignments.Keys)
                    {
                        builder.Append(string.Format("{0}", vertexIndex));
                        foreach (KeyValuePair<int, float> attachedBone in me.boneassignments[vertexIndex])
                        {
                            // A vertex 5 with bones 2 and 3 weighted 0.25 and 0.75 gives the line
                            // "5 2 0.25 3 0.75".
                            builder.Append(string.Format(this.ci, " {0} {1}", attachedBone.Key, attachedBone.Value));
                        }
                        builder.AppendLine();
                    }

                    // A submesh with an empty name, or an empty directory, produces no file, and
                    // true is still returned.
                    if (!string.IsNullOrEmpty(directory) && !string.IsNullOrEmpty(me.name))
                    {
                        File.WriteAllText(Path.Combine(directory, (me.name + ".vm2")), builder.ToString());
                    }
                }
            }
            return true;
        }
    }
}
