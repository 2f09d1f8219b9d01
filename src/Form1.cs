/*
 * Windows form that reads an OGRE XML mesh and material through OgreXmlParser, keeps the resulting
 * model and skeleton, and on Compose writes them into a chosen folder through a series of
 * composers. Parse must run first, because the Compose button and relocation group start disabled
 * and are enabled only by a parse. Relocation comes either from the centers computed by
 * CalculateExtents or from six text fields. The two file browse buttons share one OpenFileDialog,
 * and tbPtr decides which text box gets the chosen path.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using OgreXMLToSk2.Types;

namespace OgreXMLToSk2
{
    public partial class Form1 : Form
    {
        bool isParsed = false;
        /// <summary>
        /// Text box that openFileDialog1_FileOk fills; each browse button sets it before showing
        /// the dialog.
        /// </summary>
        TextBox tbPtr;
        /// <summary>
        /// Stays null until a folder is picked with the output button, and is passed unchanged to
        /// every composer.
        /// </summary>
        string outputDirectory;
        string executableDirectory;

        /// <summary>
        /// Replaced on each parse with the parser's model, which may be null; the compose steps for
        /// the model are skipped when it is null.
        /// </summary>
        Model model
        {
            get; set;
        }
    
        Skeleton skeleton
        {
            get; set;
        }
    
        public Form1()
        {
            InitializeComponent();            
        }

        /// <summary>
        /// Parses the paths typed or browsed into the mesh and material boxes, then presets options
        /// from the result. For example, a model with 3 submeshes checks the mesh-hierarchy box,
        /// while 1 submesh or no model unchecks it.
        /// </summary>
        private void btnParse_Click(object sender, EventArgs e)
        {
            OgreXmlParser parser = new OgreXmlParser();
            parser.Parse(tbMesh.Text, tbMaterial.Text);
            this.model = parser.model;
            if (this.model != null)
            {
                // Extents must be computed here so that the center values are ready when the
                // centering checkbox is ticked.
                this.model.CalculateExtents();
            }
            this.skeleton = parser.skeleton;
            if (this.skeleton != null)
            {
                this.skeleton.CalculateExtents();
            }
            this.cbNormalizeWeights.Checked = parser.normalizeWeights;
            if (this.model != null && model.submeshes.Count > 1)
            {
                this.cbCreateMh2.Checked = true;
            }
            else
            {
                this.cbCreateMh2.Checked = false;
            }
            MessageBox.Show("Parsing completed successfully!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            isParsed = true;
            grpRelocate.Enabled = true;
            btnCompose.Enabled = true;
        }

        /// <summary>
        /// Runs only when the user confirms a file, so cancelling leaves the target box unchanged.
        /// </summary>
        private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            tbPtr.Text = openFileDialog1.FileName;
        }

        /// <summary>
        /// Fills the material box, while btnBrowse2 fills the mesh box.
        /// </summary>
        private void btnBrowse1_Click(object sender, EventArgs e)
        {
            tbPtr = tbMaterial;
            openFileDialog1.Title = "OGRE Material file";
            openFileDialog1.Filter = "Ogre Material|*.material";
            openFileDialog1.SupportMultiDottedExtensions = true;
            openFileDialog1.ShowDialog(this);
        }

        private void btnBrowse3_Click(object sender, EventArgs e)
        {
            tbPtr = tbModelName;
            if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
            {
                this.outputDirectory = folderBrowserDialog1.SelectedPath;
            }
        }
        
        /// <summary>
        /// Shares folderBrowserDialog1 with the output button; the result goes to ObjComposer and
        /// MtlComposer.
        /// </summary>
        private void btnExecutablePath_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
            {
                this.executableDirectory = folderBrowserDialog1.SelectedPath;
            }
        }

        private void btnBrowse2_Click(object sender, EventArgs e)
        {
            tbPtr = tbMesh;
            openFileDialog1.Title = "OGRE XML Mesh file";
            openFileDialog1.Filter = "Ogre XML Mesh|*.xml";
            openFileDialog1.SupportMultiDottedExtensions = true;
            openFileDialog1.ShowDialog(this);
        }

        /// <summary>
        /// When checked, the fields are locked and show the computed centers. If no parse has run,
        /// model and skeleton are null and the fields keep their text. Unchecking only unlocks the
        /// fields.
        /// </summary>
        private void cbCenter_CheckedChanged(object sender, EventArgs e)
        {
            if (cbCenter.Checked)
            {
                txtXLoc.ReadOnly = txtYLoc.ReadOnly = txtZLoc.ReadOnly = true;
                txtXSkel.ReadOnly = txtYSkel.ReadOnly = txtZSkel.ReadOnly = true;
                if (this.model != null)
                {
                    this.txtXLoc.Text = model.center.x.ToString();
                    this.txtYLoc.Text = model.center.y.ToString();
                    this.txtZLoc.Text = model.center.z.ToString();
                }
                if (this.skeleton != null)
                {
                    this.txtXSkel.Text = skeleton.center.x.ToString();
                    this.txtYSkel.Text = skeleton.center.y.ToString();
                    this.txtZSkel.Text = skeleton.center.z.ToString();
                }
            }
            else
            {
                txtXLoc.ReadOnly = txtYLoc.ReadOnly = txtZLoc.ReadOnly = false;
                txtXSkel.ReadOnly = txtYSkel.ReadOnly = txtZSkel.ReadOnly = false;
            }
        }

        /// <summary>
        /// Builds both relocation vectors, then composes the model files in order obj, vm2, nm2,
        /// optional mtl and optional mh2, and finally the skeleton file.
        /// </summary>
        private void btnCompose_Click(object sender, EventArgs e)
        {
            // Stays null if any field fails to parse. For example, "1", "", "" throws on the empty
            // Y field, and the joined text "1" is not blank, so without centering an error is
            // shown. If all three fields are blank, the model is composed with a null vector.
            Vec3f relocationVector = null;
            try
            {
                Vec3f v = new Vec3f();
                v.x = float.Parse(this.txtXLoc.Text);
                v.y = float.Parse(this.txtYLoc.Text);
                v.z = float.Parse(this.txtZLoc.Text);
                relocationVector = v;
            }
            catch
            {
                // Empty fields mean no move; text that is no number is not composed as if empty.
                if (!cbCenter.Checked && (this.txtXLoc.Text + this.txtYLoc.Text + this.txtZLoc.Text).Trim().Length > 0)
                {
                    MessageBox.Show("Each model location field needs a number, or all stay empty.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // Same rule as the model vector, but for the three skeleton fields.
            Vec3f skeletonRelocationVector = null;
            try
            {
                Vec3f v = new Vec3f();
                v.x = float.Parse(this.txtXSkel.Text);
                v.y = float.Parse(this.txtYSkel.Text);
                v.z = float.Parse(this.txtZSkel.Text);
                skeletonRelocationVector = v;
            }
            catch
            {
                if (!cbCenter.Checked && (this.txtXSkel.Text + this.txtYSkel.Text + this.txtZSkel.Text).Trim().Length > 0)
                {
                    MessageBox.Show("Each skeleton location field needs a number, or all stay empty.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            string modelName = this.tbModelName.Text;
            string outDir = this.outputDirectory;
            string exeDir = this.executableDirectory;

            if (this.model != null)
            {
                this.model.name = modelName;

                // Runs after the new name is assigned, so any names derived from it use the
                // current model name.
                this.model.ResetSubmeshNames();

                ObjComposer objComposer = new ObjComposer();
                objComposer.startIndexZero = this.cbZeroIndex.Checked;
                // With centering on, the computed center is used and any parsed field values are
                // ignored.
                if (cbCenter.Checked)
                {
                    objComposer.relocationVector = this.model.center;
                }
                else
                {
                    objComposer.relocationVector = relocationVector;
                }
                objComposer.flipUV = this.cbFlipUV.Checked;
                objComposer.executableDirectory = exeDir;
                objComposer.Compose(this.model, outDir);
                
                Vm2Composer vm2Composer = new Vm2Composer();
                vm2Composer.normalizeWeights = this.cbNormalizeWeights.Checked;
                vm2Composer.Compose(this.model, outDir);

                Nm2Composer nm2Composer = new Nm2Composer();
                nm2Composer.Compose(this.model, outDir);

                // The material file is written only when the parse produced at least one material.
                if (model.materials != null && model.materials.Count > 0)
                {
                    MtlComposer mtlComposer = new MtlComposer();
                    mtlComposer.executableDirectory = exeDir;
                    mtlComposer.Compose(model, outDir);
                }

                if (this.cbCreateMh2.Checked)
                {
                    Mh2Composer mh2Composer = new Mh2Composer();
                    // The hierarchy file and the skeleton file are both named after the model-name
                    // box.
                    mh2Composer.file = modelName;
                    mh2Composer.Compose(model, outDir);
                }
            }

            if (this.skeleton != null)
            {
                Sk2Composer sk2Composer = new Sk2Composer();
                sk2Composer.file = modelName;
                if (this.cbCenter.Checked)
                {
                    sk2Composer.relocationVector = this.skeleton.center;
                }
                else
                {
                    sk2Composer.relocationVector = skeletonRelocationVector;
                }

                sk2Composer.Compose(this.skeleton, outDir);
            }
            

            // Shown even when neither a model nor a skeleton was available to compose.
            MessageBox.Show("Composing completed successfully!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void Form1_Load(object sender, EventArgs e)
        {

        }
    }
}
