namespace VeldeNia
{
    partial class LauncherPane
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LauncherPane));
            this.tableLayoutPanelTopLevel = new Launcher.Classes.ModifiedTableLayoutPanel(this.components);
            this.tableLayoutPanelBotSecondLayer = new Launcher.Classes.ModifiedTableLayoutPanel(this.components);
            this.tableLayoutPanelMidSecondLayer = new Launcher.Classes.ModifiedTableLayoutPanel(this.components);
            this.tableLayoutPanelMidThirdLayer = new Launcher.Classes.ModifiedTableLayoutPanel(this.components);
            this.tableLayoutPanelTopSecondLayer = new Launcher.Classes.ModifiedTableLayoutPanel(this.components);
            this.tableLayoutPanelTopThirdLayer = new Launcher.Classes.ModifiedTableLayoutPanel(this.components);
            this.flowLayoutPanelTopRight = new Launcher.Classes.ModifiedFlowLayoutPanel(this.components);
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonMinimize = new System.Windows.Forms.Button();
            this.buttonSettings = new System.Windows.Forms.Button();
            this.tableLayoutPanelTopLevel.SuspendLayout();
            this.tableLayoutPanelMidSecondLayer.SuspendLayout();
            this.tableLayoutPanelTopSecondLayer.SuspendLayout();
            this.tableLayoutPanelTopThirdLayer.SuspendLayout();
            this.flowLayoutPanelTopRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelTopLevel
            // 
            this.tableLayoutPanelTopLevel.AutoSize = true;
            this.tableLayoutPanelTopLevel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelTopLevel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelTopLevel.ColumnCount = 1;
            this.tableLayoutPanelTopLevel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTopLevel.Controls.Add(this.tableLayoutPanelBotSecondLayer, 0, 2);
            this.tableLayoutPanelTopLevel.Controls.Add(this.tableLayoutPanelMidSecondLayer, 0, 1);
            this.tableLayoutPanelTopLevel.Controls.Add(this.tableLayoutPanelTopSecondLayer, 0, 0);
            this.tableLayoutPanelTopLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTopLevel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelTopLevel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelTopLevel.Name = "tableLayoutPanelTopLevel";
            this.tableLayoutPanelTopLevel.RowCount = 3;
            this.tableLayoutPanelTopLevel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 13F));
            this.tableLayoutPanelTopLevel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 77F));
            this.tableLayoutPanelTopLevel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanelTopLevel.Size = new System.Drawing.Size(1000, 537);
            this.tableLayoutPanelTopLevel.TabIndex = 0;
            // 
            // tableLayoutPanelBotSecondLayer
            // 
            this.tableLayoutPanelBotSecondLayer.AutoSize = true;
            this.tableLayoutPanelBotSecondLayer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelBotSecondLayer.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelBotSecondLayer.ColumnCount = 3;
            this.tableLayoutPanelBotSecondLayer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23F));
            this.tableLayoutPanelBotSecondLayer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 54F));
            this.tableLayoutPanelBotSecondLayer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23F));
            this.tableLayoutPanelBotSecondLayer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelBotSecondLayer.Location = new System.Drawing.Point(0, 482);
            this.tableLayoutPanelBotSecondLayer.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelBotSecondLayer.Name = "tableLayoutPanelBotSecondLayer";
            this.tableLayoutPanelBotSecondLayer.RowCount = 1;
            this.tableLayoutPanelBotSecondLayer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelBotSecondLayer.Size = new System.Drawing.Size(1000, 55);
            this.tableLayoutPanelBotSecondLayer.TabIndex = 3;
            // 
            // tableLayoutPanelMidSecondLayer
            // 
            this.tableLayoutPanelMidSecondLayer.AutoSize = true;
            this.tableLayoutPanelMidSecondLayer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelMidSecondLayer.ColumnCount = 2;
            this.tableLayoutPanelMidSecondLayer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 37F));
            this.tableLayoutPanelMidSecondLayer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 63F));
            this.tableLayoutPanelMidSecondLayer.Controls.Add(this.tableLayoutPanelMidThirdLayer, 1, 0);
            this.tableLayoutPanelMidSecondLayer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMidSecondLayer.Location = new System.Drawing.Point(0, 69);
            this.tableLayoutPanelMidSecondLayer.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelMidSecondLayer.Name = "tableLayoutPanelMidSecondLayer";
            this.tableLayoutPanelMidSecondLayer.RowCount = 1;
            this.tableLayoutPanelMidSecondLayer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMidSecondLayer.Size = new System.Drawing.Size(1000, 413);
            this.tableLayoutPanelMidSecondLayer.TabIndex = 2;
            // 
            // tableLayoutPanelMidThirdLayer
            // 
            this.tableLayoutPanelMidThirdLayer.AutoSize = true;
            this.tableLayoutPanelMidThirdLayer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelMidThirdLayer.ColumnCount = 1;
            this.tableLayoutPanelMidThirdLayer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMidThirdLayer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelMidThirdLayer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMidThirdLayer.Location = new System.Drawing.Point(370, 0);
            this.tableLayoutPanelMidThirdLayer.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelMidThirdLayer.Name = "tableLayoutPanelMidThirdLayer";
            this.tableLayoutPanelMidThirdLayer.RowCount = 2;
            this.tableLayoutPanelMidThirdLayer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.tableLayoutPanelMidThirdLayer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelMidThirdLayer.Size = new System.Drawing.Size(630, 413);
            this.tableLayoutPanelMidThirdLayer.TabIndex = 3;
            // 
            // tableLayoutPanelTopSecondLayer
            // 
            this.tableLayoutPanelTopSecondLayer.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
            this.tableLayoutPanelTopSecondLayer.AutoSize = true;
            this.tableLayoutPanelTopSecondLayer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelTopSecondLayer.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelTopSecondLayer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tableLayoutPanelTopSecondLayer.ColumnCount = 3;
            this.tableLayoutPanelTopSecondLayer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelTopSecondLayer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanelTopSecondLayer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelTopSecondLayer.Controls.Add(this.tableLayoutPanelTopThirdLayer, 2, 0);
            this.tableLayoutPanelTopSecondLayer.Controls.Add(this.buttonSettings, 0, 0);
            this.tableLayoutPanelTopSecondLayer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTopSecondLayer.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelTopSecondLayer.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelTopSecondLayer.Name = "tableLayoutPanelTopSecondLayer";
            this.tableLayoutPanelTopSecondLayer.RowCount = 1;
            this.tableLayoutPanelTopSecondLayer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelTopSecondLayer.Size = new System.Drawing.Size(1000, 69);
            this.tableLayoutPanelTopSecondLayer.TabIndex = 1;
            // 
            // tableLayoutPanelTopThirdLayer
            // 
            this.tableLayoutPanelTopThirdLayer.AutoSize = true;
            this.tableLayoutPanelTopThirdLayer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelTopThirdLayer.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelTopThirdLayer.ColumnCount = 1;
            this.tableLayoutPanelTopThirdLayer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTopThirdLayer.Controls.Add(this.flowLayoutPanelTopRight, 0, 0);
            this.tableLayoutPanelTopThirdLayer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTopThirdLayer.Location = new System.Drawing.Point(800, 0);
            this.tableLayoutPanelTopThirdLayer.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelTopThirdLayer.Name = "tableLayoutPanelTopThirdLayer";
            this.tableLayoutPanelTopThirdLayer.RowCount = 2;
            this.tableLayoutPanelTopThirdLayer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelTopThirdLayer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelTopThirdLayer.Size = new System.Drawing.Size(200, 70);
            this.tableLayoutPanelTopThirdLayer.TabIndex = 3;
            // 
            // flowLayoutPanelTopRight
            // 
            this.flowLayoutPanelTopRight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelTopRight.Controls.Add(this.buttonClose);
            this.flowLayoutPanelTopRight.Controls.Add(this.buttonMinimize);
            this.flowLayoutPanelTopRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelTopRight.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanelTopRight.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.flowLayoutPanelTopRight.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanelTopRight.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanelTopRight.Name = "flowLayoutPanelTopRight";
            this.flowLayoutPanelTopRight.Size = new System.Drawing.Size(200, 35);
            this.flowLayoutPanelTopRight.TabIndex = 0;
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = System.Drawing.Color.Transparent;
            this.buttonClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonClose.FlatAppearance.BorderSize = 0;
            this.buttonClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.buttonClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F);
            this.buttonClose.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.buttonClose.Location = new System.Drawing.Point(167, 3);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(30, 30);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = "X";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonMinimize
            // 
            this.buttonMinimize.BackColor = System.Drawing.Color.Transparent;
            this.buttonMinimize.CausesValidation = false;
            this.buttonMinimize.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonMinimize.FlatAppearance.BorderSize = 0;
            this.buttonMinimize.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.buttonMinimize.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.buttonMinimize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonMinimize.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F);
            this.buttonMinimize.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.buttonMinimize.Location = new System.Drawing.Point(131, 3);
            this.buttonMinimize.Name = "buttonMinimize";
            this.buttonMinimize.Size = new System.Drawing.Size(30, 30);
            this.buttonMinimize.TabIndex = 4;
            this.buttonMinimize.Text = "-";
            this.buttonMinimize.UseVisualStyleBackColor = false;
            this.buttonMinimize.Click += new System.EventHandler(this.buttonMinimize_Click);
            // 
            // buttonSettings
            // 
            this.buttonSettings.BackColor = System.Drawing.Color.Transparent;
            this.buttonSettings.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSettings.BackgroundImage")));
            this.buttonSettings.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonSettings.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonSettings.FlatAppearance.BorderSize = 0;
            this.buttonSettings.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.buttonSettings.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.buttonSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSettings.ForeColor = System.Drawing.Color.Transparent;
            this.buttonSettings.Location = new System.Drawing.Point(3, 3);
            this.buttonSettings.Name = "buttonSettings";
            this.buttonSettings.Size = new System.Drawing.Size(25, 25);
            this.buttonSettings.TabIndex = 5;
            this.buttonSettings.UseVisualStyleBackColor = false;
            this.buttonSettings.Click += new System.EventHandler(this.buttonSettings_Click);
            // 
            // LauncherPane
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.DimGray;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(1000, 537);
            this.Controls.Add(this.tableLayoutPanelTopLevel);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.Transparent;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "LauncherPane";
            this.Text = "Launcher";
            this.Load += new System.EventHandler(this.LauncherPane_Load);
            this.Resize += new System.EventHandler(this.LauncherPane_Resize);
            this.tableLayoutPanelTopLevel.ResumeLayout(false);
            this.tableLayoutPanelTopLevel.PerformLayout();
            this.tableLayoutPanelMidSecondLayer.ResumeLayout(false);
            this.tableLayoutPanelMidSecondLayer.PerformLayout();
            this.tableLayoutPanelTopSecondLayer.ResumeLayout(false);
            this.tableLayoutPanelTopSecondLayer.PerformLayout();
            this.tableLayoutPanelTopThirdLayer.ResumeLayout(false);
            this.flowLayoutPanelTopRight.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonMinimize;
        private System.Windows.Forms.Button buttonSettings;
        private Launcher.Classes.ModifiedTableLayoutPanel tableLayoutPanelTopLevel;
        private Launcher.Classes.ModifiedTableLayoutPanel tableLayoutPanelTopSecondLayer;
        private Launcher.Classes.ModifiedTableLayoutPanel tableLayoutPanelMidSecondLayer;
        private Launcher.Classes.ModifiedTableLayoutPanel tableLayoutPanelBotSecondLayer;
        private Launcher.Classes.ModifiedTableLayoutPanel tableLayoutPanelTopThirdLayer;
        private Launcher.Classes.ModifiedTableLayoutPanel tableLayoutPanelMidThirdLayer;
        private Launcher.Classes.ModifiedFlowLayoutPanel flowLayoutPanelTopRight;
    }
}
