namespace OgreXMLToSk2
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbMesh = new System.Windows.Forms.TextBox();
            this.tbbonestruc = new System.Windows.Forms.TextBox();
            this.btnParse = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbVertexMapping = new System.Windows.Forms.TextBox();
            this.tbMaterial = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbStore = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbModelName = new System.Windows.Forms.TextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.btnBrowse1 = new System.Windows.Forms.Button();
            this.btnBrowse2 = new System.Windows.Forms.Button();
            this.btnBrowse3 = new System.Windows.Forms.Button();
            this.cbZeroIndex = new System.Windows.Forms.CheckBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.grpRelocate = new System.Windows.Forms.GroupBox();
            this.txtZSkel = new System.Windows.Forms.TextBox();
            this.txtYSkel = new System.Windows.Forms.TextBox();
            this.txtXSkel = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtZLoc = new System.Windows.Forms.TextBox();
            this.txtYLoc = new System.Windows.Forms.TextBox();
            this.txtXLoc = new System.Windows.Forms.TextBox();
            this.cbCenter = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnExecutablePath = new System.Windows.Forms.Button();
            this.cbCreateMh2 = new System.Windows.Forms.CheckBox();
            this.cbNormalizeWeights = new System.Windows.Forms.CheckBox();
            this.cbFlipUV = new System.Windows.Forms.CheckBox();
            this.btnCompose = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.grpRelocate.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbMesh
            // 
            this.tbMesh.Location = new System.Drawing.Point(13, 32);
            this.tbMesh.Name = "tbMesh";
            this.tbMesh.Size = new System.Drawing.Size(92, 20);
            this.tbMesh.TabIndex = 0;
            // 
            // tbbonestruc
            // 
            this.tbbonestruc.Location = new System.Drawing.Point(13, 80);
            this.tbbonestruc.Multiline = true;
            this.tbbonestruc.Name = "tbbonestruc";
            this.tbbonestruc.Size = new System.Drawing.Size(177, 247);
            this.tbbonestruc.TabIndex = 1;
            // 
            // btnParse
            // 
            this.btnParse.Location = new System.Drawing.Point(160, 333);
            this.btnParse.Name = "btnParse";
            this.btnParse.Size = new System.Drawing.Size(75, 23);
            this.btnParse.TabIndex = 2;
            this.btnParse.Text = "Parse";
            this.btnParse.UseVisualStyleBackColor = true;
            this.btnParse.Click += new System.EventHandler(this.btnParse_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(119, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "OGRE XML Mesh (.xml)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Bone structure";
            // 
            // tbVertexMapping
            // 
            this.tbVertexMapping.Location = new System.Drawing.Point(210, 80);
            this.tbVertexMapping.Multiline = true;
            this.tbVertexMapping.Name = "tbVertexMapping";
            this.tbVertexMapping.Size = new System.Drawing.Size(177, 247);
            this.tbVertexMapping.TabIndex = 5;
            // 
            // tbMaterial
            // 
            this.tbMaterial.Location = new System.Drawing.Point(205, 32);
            this.tbMaterial.Name = "tbMaterial";
            this.tbMaterial.Size = new System.Drawing.Size(101, 20);
            this.tbMaterial.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(202, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(126, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "OGRE Material (.material)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(202, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(76, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Vertex weights";
            // 
            // cbStore
            // 
            this.cbStore.AutoSize = true;
            this.cbStore.Location = new System.Drawing.Point(308, 339);
            this.cbStore.Name = "cbStore";
            this.cbStore.Size = new System.Drawing.Size(79, 17);
            this.cbStore.TabIndex = 9;
            this.cbStore.Text = "Store to file";
            this.cbStore.UseVisualStyleBackColor = true;
            this.cbStore.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 26);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(68, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Model name:";
            // 
            // tbModelName
            // 
            this.tbModelName.Location = new System.Drawing.Point(89, 23);
            this.tbModelName.Name = "tbModelName";
            this.tbModelName.Size = new System.Drawing.Size(111, 20);
            this.tbModelName.TabIndex = 11;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
            // 
            // btnBrowse1
            // 
            this.btnBrowse1.Location = new System.Drawing.Point(312, 30);
            this.btnBrowse1.Name = "btnBrowse1";
            this.btnBrowse1.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse1.TabIndex = 12;
            this.btnBrowse1.Text = "Browse";
            this.btnBrowse1.UseVisualStyleBackColor = true;
            this.btnBrowse1.Click += new System.EventHandler(this.btnBrowse1_Click);
            // 
            // btnBrowse2
            // 
            this.btnBrowse2.Location = new System.Drawing.Point(111, 30);
            this.btnBrowse2.Name = "btnBrowse2";
            this.btnBrowse2.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse2.TabIndex = 13;
            this.btnBrowse2.Text = "Browse...";
            this.btnBrowse2.UseVisualStyleBackColor = true;
            this.btnBrowse2.Click += new System.EventHandler(this.btnBrowse2_Click);
            // 
            // btnBrowse3
            // 
            this.btnBrowse3.Location = new System.Drawing.Point(48, 51);
            this.btnBrowse3.Name = "btnBrowse3";
            this.btnBrowse3.Size = new System.Drawing.Size(119, 23);
            this.btnBrowse3.TabIndex = 14;
            this.btnBrowse3.Text = "Output Location...";
            this.btnBrowse3.UseVisualStyleBackColor = true;
            this.btnBrowse3.Click += new System.EventHandler(this.btnBrowse3_Click);
            // 
            // cbZeroIndex
            // 
            this.cbZeroIndex.AutoSize = true;
            this.cbZeroIndex.Location = new System.Drawing.Point(33, 241);
            this.cbZeroIndex.Name = "cbZeroIndex";
            this.cbZeroIndex.Size = new System.Drawing.Size(148, 17);
            this.cbZeroIndex.TabIndex = 16;
            this.cbZeroIndex.Text = "OBJ Faces start with Zero";
            this.cbZeroIndex.UseVisualStyleBackColor = true;
            // 
            // grpRelocate
            // 
            this.grpRelocate.Controls.Add(this.txtZSkel);
            this.grpRelocate.Controls.Add(this.txtYSkel);
            this.grpRelocate.Controls.Add(this.txtXSkel);
            this.grpRelocate.Controls.Add(this.label10);
            this.grpRelocate.Controls.Add(this.label9);
            this.grpRelocate.Controls.Add(this.label8);
            this.grpRelocate.Controls.Add(this.label7);
            this.grpRelocate.Controls.Add(this.label6);
            this.grpRelocate.Controls.Add(this.txtZLoc);
            this.grpRelocate.Controls.Add(this.txtYLoc);
            this.grpRelocate.Controls.Add(this.txtXLoc);
            this.grpRelocate.Controls.Add(this.cbCenter);
            this.grpRelocate.Enabled = false;
            this.grpRelocate.Location = new System.Drawing.Point(16, 107);
            this.grpRelocate.Name = "grpRelocate";
            this.grpRelocate.Size = new System.Drawing.Size(182, 128);
            this.grpRelocate.TabIndex = 17;
            this.grpRelocate.TabStop = false;
            this.grpRelocate.Text = "Relocate Model + Skeleton:";
            // 
            // txtZSkel
            // 
            this.txtZSkel.Location = new System.Drawing.Point(111, 102);
            this.txtZSkel.Name = "txtZSkel";
            this.txtZSkel.Size = new System.Drawing.Size(48, 20);
            this.txtZSkel.TabIndex = 23;
            // 
            // txtYSkel
            // 
            this.txtYSkel.Location = new System.Drawing.Point(111, 76);
            this.txtYSkel.Name = "txtYSkel";
            this.txtYSkel.Size = new System.Drawing.Size(48, 20);
            this.txtYSkel.TabIndex = 22;
            // 
            // txtXSkel
            // 
            this.txtXSkel.Location = new System.Drawing.Point(111, 50);
            this.txtXSkel.Name = "txtXSkel";
            this.txtXSkel.Size = new System.Drawing.Size(48, 20);
            this.txtXSkel.TabIndex = 21;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(108, 34);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(57, 13);
            this.label10.TabIndex = 20;
            this.label10.Text = "Skeleton";
            this.label10.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(41, 34);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(48, 13);
            this.label9.TabIndex = 19;
            this.label9.Text = "Model";
            this.label9.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(14, 109);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(17, 13);
            this.label8.TabIndex = 18;
            this.label8.Text = "Z:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(14, 83);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(17, 13);
            this.label7.TabIndex = 18;
            this.label7.Text = "Y:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(14, 57);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(17, 13);
            this.label6.TabIndex = 9;
            this.label6.Text = "X:";
            // 
            // txtZLoc
            // 
            this.txtZLoc.Location = new System.Drawing.Point(41, 102);
            this.txtZLoc.Name = "txtZLoc";
            this.txtZLoc.Size = new System.Drawing.Size(48, 20);
            this.txtZLoc.TabIndex = 3;
            // 
            // txtYLoc
            // 
            this.txtYLoc.Location = new System.Drawing.Point(41, 76);
            this.txtYLoc.Name = "txtYLoc";
            this.txtYLoc.Size = new System.Drawing.Size(48, 20);
            this.txtYLoc.TabIndex = 2;
            // 
            // txtXLoc
            // 
            this.txtXLoc.Location = new System.Drawing.Point(41, 50);
            this.txtXLoc.Name = "txtXLoc";
            this.txtXLoc.Size = new System.Drawing.Size(48, 20);
            this.txtXLoc.TabIndex = 1;
            // 
            // cbCenter
            // 
            this.cbCenter.AutoSize = true;
            this.cbCenter.Location = new System.Drawing.Point(11, 19);
            this.cbCenter.Name = "cbCenter";
            this.cbCenter.Size = new System.Drawing.Size(160, 17);
            this.cbCenter.TabIndex = 0;
            this.cbCenter.Text = "Center around Origin (0/0/0)";
            this.cbCenter.UseVisualStyleBackColor = true;
            this.cbCenter.CheckedChanged += new System.EventHandler(this.cbCenter_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnExecutablePath);
            this.groupBox2.Controls.Add(this.cbCreateMh2);
            this.groupBox2.Controls.Add(this.cbNormalizeWeights);
            this.groupBox2.Controls.Add(this.cbFlipUV);
            this.groupBox2.Controls.Add(this.btnCompose);
            this.groupBox2.Controls.Add(this.grpRelocate);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.cbZeroIndex);
            this.groupBox2.Controls.Add(this.tbModelName);
            this.groupBox2.Controls.Add(this.btnBrowse3);
            this.groupBox2.Location = new System.Drawing.Point(412, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(215, 362);
            this.groupBox2.TabIndex = 18;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Export Data:";
            // 
            // btnExecutablePath
            // 
            this.btnExecutablePath.Location = new System.Drawing.Point(48, 78);
            this.btnExecutablePath.Name = "btnExecutablePath";
            this.btnExecutablePath.Size = new System.Drawing.Size(119, 23);
            this.btnExecutablePath.TabIndex = 24;
            this.btnExecutablePath.Text = "Executable Path...";
            this.btnExecutablePath.UseVisualStyleBackColor = true;
            this.btnExecutablePath.Click += new System.EventHandler(this.btnExecutablePath_Click);
            // 
            // cbCreateMh2
            // 
            this.cbCreateMh2.AutoSize = true;
            this.cbCreateMh2.Location = new System.Drawing.Point(33, 310);
            this.cbCreateMh2.Name = "cbCreateMh2";
            this.cbCreateMh2.Size = new System.Drawing.Size(151, 17);
            this.cbCreateMh2.TabIndex = 23;
            this.cbCreateMh2.Text = "Create Mesh-hierarchy File";
            this.cbCreateMh2.UseVisualStyleBackColor = true;
            // 
            // cbNormalizeWeights
            // 
            this.cbNormalizeWeights.AutoSize = true;
            this.cbNormalizeWeights.Location = new System.Drawing.Point(33, 287);
            this.cbNormalizeWeights.Name = "cbNormalizeWeights";
            this.cbNormalizeWeights.Size = new System.Drawing.Size(139, 17);
            this.cbNormalizeWeights.TabIndex = 22;
            this.cbNormalizeWeights.Text = "Normalize Bone weights";
            this.cbNormalizeWeights.UseVisualStyleBackColor = true;
            // 
            // cbFlipUV
            // 
            this.cbFlipUV.AutoSize = true;
            this.cbFlipUV.Location = new System.Drawing.Point(33, 264);
            this.cbFlipUV.Name = "cbFlipUV";
            this.cbFlipUV.Size = new System.Drawing.Size(119, 17);
            this.cbFlipUV.TabIndex = 21;
            this.cbFlipUV.Text = "Flip UV Coordinates";
            this.cbFlipUV.UseVisualStyleBackColor = true;
            // 
            // btnCompose
            // 
            this.btnCompose.Enabled = false;
            this.btnCompose.Location = new System.Drawing.Point(70, 333);
            this.btnCompose.Name = "btnCompose";
            this.btnCompose.Size = new System.Drawing.Size(75, 23);
            this.btnCompose.TabIndex = 20;
            this.btnCompose.Text = "Compose";
            this.btnCompose.UseVisualStyleBackColor = true;
            this.btnCompose.Click += new System.EventHandler(this.btnCompose_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.tbMesh);
            this.groupBox3.Controls.Add(this.cbStore);
            this.groupBox3.Controls.Add(this.btnParse);
            this.groupBox3.Controls.Add(this.tbMaterial);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.tbVertexMapping);
            this.groupBox3.Controls.Add(this.btnBrowse1);
            this.groupBox3.Controls.Add(this.btnBrowse2);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.tbbonestruc);
            this.groupBox3.Location = new System.Drawing.Point(11, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(395, 362);
            this.groupBox3.TabIndex = 19;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Import Data:";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(641, 386);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.ShowIcon = false;
            this.Text = "OgreXML to ShootEmUp";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.grpRelocate.ResumeLayout(false);
            this.grpRelocate.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox tbMesh;
        private System.Windows.Forms.TextBox tbbonestruc;
        private System.Windows.Forms.Button btnParse;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbVertexMapping;
        private System.Windows.Forms.TextBox tbMaterial;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox cbStore;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbModelName;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button btnBrowse1;
        private System.Windows.Forms.Button btnBrowse2;
        private System.Windows.Forms.Button btnBrowse3;
        private System.Windows.Forms.CheckBox cbZeroIndex;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.GroupBox grpRelocate;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtZLoc;
        private System.Windows.Forms.TextBox txtYLoc;
        private System.Windows.Forms.TextBox txtXLoc;
        private System.Windows.Forms.CheckBox cbCenter;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnCompose;
        private System.Windows.Forms.CheckBox cbFlipUV;
        private System.Windows.Forms.CheckBox cbNormalizeWeights;
        private System.Windows.Forms.CheckBox cbCreateMh2;
        private System.Windows.Forms.Button btnExecutablePath;
        private System.Windows.Forms.TextBox txtZSkel;
        private System.Windows.Forms.TextBox txtYSkel;
        private System.Windows.Forms.TextBox txtXSkel;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
    }
}
