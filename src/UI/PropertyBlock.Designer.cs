namespace IconTests.UI {
    internal sealed partial class PropertyBlock {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code
        private void InitializeComponent() {
            this.listBoxColor = new System.Windows.Forms.ListBox();
            this.labelTitle = new System.Windows.Forms.Label();
            this.linkColors = new System.Windows.Forms.LinkLabel();
            this.labelSelectedColor = new System.Windows.Forms.Label();
            this.comboSizes = new System.Windows.Forms.ComboBox();
            this.labelFontSize = new System.Windows.Forms.Label();
            this.comboFonts = new System.Windows.Forms.ComboBox();
            this.labelFont = new System.Windows.Forms.Label();
            this.textBoxTyped = new System.Windows.Forms.TextBox();
            this.labelText = new System.Windows.Forms.Label();
            this.checkThreeD = new System.Windows.Forms.CheckBox();
            this.labelFontStyle = new System.Windows.Forms.Label();
            this.comboFontStyle = new System.Windows.Forms.ComboBox();
            this.checkBold = new System.Windows.Forms.CheckBox();
            this.checkItalic = new System.Windows.Forms.CheckBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonErase = new System.Windows.Forms.Button();
            this.panelTop = new System.Windows.Forms.Panel();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBoxColor
            // 
            this.listBoxColor.BackColor = System.Drawing.Color.White;
            this.listBoxColor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBoxColor.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.listBoxColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listBoxColor.ForeColor = System.Drawing.Color.Black;
            this.listBoxColor.FormattingEnabled = true;
            this.listBoxColor.ItemHeight = 20;
            this.listBoxColor.Location = new System.Drawing.Point(3, 297);
            this.listBoxColor.Name = "listBoxColor";
            this.listBoxColor.Size = new System.Drawing.Size(219, 160);
            this.listBoxColor.Sorted = true;
            this.listBoxColor.TabIndex = 3;
            this.listBoxColor.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ListColorsItemDraw);
            // 
            // labelTitle
            // 
            this.labelTitle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelTitle.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.labelTitle.ForeColor = System.Drawing.Color.SteelBlue;
            this.labelTitle.Location = new System.Drawing.Point(2, 5);
            this.labelTitle.Margin = new System.Windows.Forms.Padding(2);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(128, 32);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "Properties";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // linkColors
            // 
            this.linkColors.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.linkColors.ForeColor = System.Drawing.Color.Blue;
            this.linkColors.Location = new System.Drawing.Point(3, 277);
            this.linkColors.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.linkColors.MaximumSize = new System.Drawing.Size(225, 30);
            this.linkColors.Name = "linkColors";
            this.linkColors.Padding = new System.Windows.Forms.Padding(3, 0, 0, 1);
            this.linkColors.Size = new System.Drawing.Size(219, 20);
            this.linkColors.TabIndex = 2;
            this.linkColors.TabStop = true;
            this.linkColors.Text = "Custom Colors ...";
            this.linkColors.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkColors.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkColorsClick);
            // 
            // labelSelectedColor
            // 
            this.labelSelectedColor.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelSelectedColor.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            this.labelSelectedColor.ForeColor = System.Drawing.Color.DimGray;
            this.labelSelectedColor.Location = new System.Drawing.Point(3, 257);
            this.labelSelectedColor.Name = "labelSelectedColor";
            this.labelSelectedColor.Size = new System.Drawing.Size(219, 20);
            this.labelSelectedColor.TabIndex = 1;
            this.labelSelectedColor.Text = "Selected Color";
            this.labelSelectedColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboSizes
            // 
            this.comboSizes.BackColor = System.Drawing.Color.White;
            this.comboSizes.Cursor = System.Windows.Forms.Cursors.Hand;
            this.comboSizes.DropDownWidth = 30;
            this.comboSizes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboSizes.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.comboSizes.ForeColor = System.Drawing.Color.Black;
            this.comboSizes.Items.AddRange(new object[] { 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 });
            this.comboSizes.Location = new System.Drawing.Point(4, 73);
            this.comboSizes.MaxDropDownItems = 16;
            this.comboSizes.Name = "comboSizes";
            this.comboSizes.Size = new System.Drawing.Size(75, 25);
            this.comboSizes.TabIndex = 2;
            this.comboSizes.Text = "11";
            this.comboSizes.SelectedIndexChanged += new System.EventHandler(this.ComboFontSizeIndexChanged);
            this.comboSizes.TextChanged += new System.EventHandler(this.ComboFontSizeIndexChanged);
            // 
            // labelFontSize
            // 
            this.labelFontSize.AutoSize = true;
            this.labelFontSize.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelFontSize.ForeColor = System.Drawing.Color.SteelBlue;
            this.labelFontSize.Location = new System.Drawing.Point(4, 57);
            this.labelFontSize.Name = "labelFontSize";
            this.labelFontSize.Size = new System.Drawing.Size(63, 14);
            this.labelFontSize.TabIndex = 1;
            this.labelFontSize.Text = "Font Si&ze";
            // 
            // comboFonts
            // 
            this.comboFonts.BackColor = System.Drawing.Color.White;
            this.comboFonts.Cursor = System.Windows.Forms.Cursors.Hand;
            this.comboFonts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFonts.DropDownWidth = 30;
            this.comboFonts.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboFonts.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.comboFonts.ForeColor = System.Drawing.Color.Black;
            this.comboFonts.Location = new System.Drawing.Point(92, 73);
            this.comboFonts.MaxDropDownItems = 16;
            this.comboFonts.Name = "comboFonts";
            this.comboFonts.Size = new System.Drawing.Size(125, 25);
            this.comboFonts.TabIndex = 4;
            this.comboFonts.SelectedIndexChanged += new System.EventHandler(this.ComboFontIndexChanged);
            // 
            // labelFont
            // 
            this.labelFont.AutoSize = true;
            this.labelFont.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelFont.ForeColor = System.Drawing.Color.SteelBlue;
            this.labelFont.Location = new System.Drawing.Point(92, 57);
            this.labelFont.Name = "labelFont";
            this.labelFont.Size = new System.Drawing.Size(35, 14);
            this.labelFont.TabIndex = 3;
            this.labelFont.Text = "Fon&t";
            // 
            // textBoxTyped
            // 
            this.textBoxTyped.BackColor = System.Drawing.Color.White;
            this.textBoxTyped.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBoxTyped.ForeColor = System.Drawing.Color.Black;
            this.textBoxTyped.Location = new System.Drawing.Point(0, 165);
            this.textBoxTyped.Multiline = true;
            this.textBoxTyped.Name = "textBoxTyped";
            this.textBoxTyped.Size = new System.Drawing.Size(219, 65);
            this.textBoxTyped.TabIndex = 11;
            this.textBoxTyped.TextChanged += new System.EventHandler(this.TypedTextChanged);
            // 
            // labelText
            // 
            this.labelText.AutoSize = true;
            this.labelText.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelText.ForeColor = System.Drawing.Color.SteelBlue;
            this.labelText.Location = new System.Drawing.Point(0, 151);
            this.labelText.Name = "labelText";
            this.labelText.Size = new System.Drawing.Size(34, 14);
            this.labelText.TabIndex = 10;
            this.labelText.Text = "Te&xt";
            // 
            // checkThreeD
            // 
            this.checkThreeD.AutoSize = true;
            this.checkThreeD.Cursor = System.Windows.Forms.Cursors.Hand;
            this.checkThreeD.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.checkThreeD.ForeColor = System.Drawing.Color.SteelBlue;
            this.checkThreeD.Location = new System.Drawing.Point(166, 126);
            this.checkThreeD.Name = "checkThreeD";
            this.checkThreeD.Size = new System.Drawing.Size(48, 22);
            this.checkThreeD.TabIndex = 9;
            this.checkThreeD.Text = "&3D";
            this.checkThreeD.UseVisualStyleBackColor = true;
            this.checkThreeD.CheckedChanged += new System.EventHandler(this.CheckChanged);
            // 
            // labelFontStyle
            // 
            this.labelFontStyle.AutoSize = true;
            this.labelFontStyle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelFontStyle.ForeColor = System.Drawing.Color.SteelBlue;
            this.labelFontStyle.Location = new System.Drawing.Point(4, 108);
            this.labelFontStyle.Name = "labelFontStyle";
            this.labelFontStyle.Size = new System.Drawing.Size(70, 14);
            this.labelFontStyle.TabIndex = 5;
            this.labelFontStyle.Text = "Font St&yle";
            // 
            // comboFontStyle
            // 
            this.comboFontStyle.BackColor = System.Drawing.Color.White;
            this.comboFontStyle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.comboFontStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFontStyle.DropDownWidth = 30;
            this.comboFontStyle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboFontStyle.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.comboFontStyle.ForeColor = System.Drawing.Color.Black;
            this.comboFontStyle.Location = new System.Drawing.Point(4, 125);
            this.comboFontStyle.MaxDropDownItems = 16;
            this.comboFontStyle.Name = "comboFontStyle";
            this.comboFontStyle.Size = new System.Drawing.Size(75, 25);
            this.comboFontStyle.TabIndex = 6;
            this.comboFontStyle.SelectedIndexChanged += new System.EventHandler(this.ComboStyleIndexChanged);
            // 
            // checkBold
            // 
            this.checkBold.AutoSize = true;
            this.checkBold.Checked = true;
            this.checkBold.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBold.Cursor = System.Windows.Forms.Cursors.Hand;
            this.checkBold.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.checkBold.ForeColor = System.Drawing.Color.SteelBlue;
            this.checkBold.Location = new System.Drawing.Point(86, 126);
            this.checkBold.Name = "checkBold";
            this.checkBold.Size = new System.Drawing.Size(37, 22);
            this.checkBold.TabIndex = 7;
            this.checkBold.Text = "&B";
            this.checkBold.UseVisualStyleBackColor = true;
            this.checkBold.CheckedChanged += new System.EventHandler(this.CheckBoldChanged);
            // 
            // checkItalic
            // 
            this.checkItalic.AutoSize = true;
            this.checkItalic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.checkItalic.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            this.checkItalic.ForeColor = System.Drawing.Color.SteelBlue;
            this.checkItalic.Location = new System.Drawing.Point(126, 126);
            this.checkItalic.Name = "checkItalic";
            this.checkItalic.Size = new System.Drawing.Size(34, 22);
            this.checkItalic.TabIndex = 8;
            this.checkItalic.Text = "&I";
            this.checkItalic.UseVisualStyleBackColor = true;
            this.checkItalic.CheckedChanged += new System.EventHandler(this.CheckBoldChanged);
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = System.Drawing.Color.Red;
            this.buttonClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.IndianRed;
            this.buttonClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkRed;
            this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonClose.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonClose.ForeColor = System.Drawing.Color.White;
            this.buttonClose.Location = new System.Drawing.Point(190, 10);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(25, 25);
            this.buttonClose.TabIndex = 13;
            this.buttonClose.Text = "X";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.CloseClick);
            // 
            // buttonErase
            // 
            this.buttonErase.BackgroundImage = IconTests.Properties.Resources.eraser48x48;
            this.buttonErase.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonErase.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonErase.FlatAppearance.BorderSize = 0;
            this.buttonErase.FlatAppearance.MouseDownBackColor = System.Drawing.Color.SteelBlue;
            this.buttonErase.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.buttonErase.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonErase.ForeColor = System.Drawing.Color.Black;
            this.buttonErase.Location = new System.Drawing.Point(160, 10);
            this.buttonErase.Name = "buttonErase";
            this.buttonErase.Size = new System.Drawing.Size(25, 25);
            this.buttonErase.TabIndex = 12;
            this.buttonErase.UseVisualStyleBackColor = true;
            this.buttonErase.Click += new System.EventHandler(this.EraseClick);
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.labelTitle);
            this.panelTop.Controls.Add(this.buttonErase);
            this.panelTop.Controls.Add(this.comboSizes);
            this.panelTop.Controls.Add(this.buttonClose);
            this.panelTop.Controls.Add(this.labelFontSize);
            this.panelTop.Controls.Add(this.checkItalic);
            this.panelTop.Controls.Add(this.comboFonts);
            this.panelTop.Controls.Add(this.checkBold);
            this.panelTop.Controls.Add(this.labelFont);
            this.panelTop.Controls.Add(this.labelFontStyle);
            this.panelTop.Controls.Add(this.comboFontStyle);
            this.panelTop.Controls.Add(this.labelText);
            this.panelTop.Controls.Add(this.checkThreeD);
            this.panelTop.Controls.Add(this.textBoxTyped);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(3, 3);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(219, 230);
            this.panelTop.TabIndex = 0;
            // 
            // PropertyBlock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.labelSelectedColor);
            this.Controls.Add(this.linkColors);
            this.Controls.Add(this.listBoxColor);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Name = "PropertyBlock";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(225, 460);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.ListBox listBoxColor;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.LinkLabel linkColors;
        private System.Windows.Forms.Label labelSelectedColor;
        private System.Windows.Forms.ComboBox comboSizes;
        private System.Windows.Forms.Label labelFontSize;
        private System.Windows.Forms.ComboBox comboFonts;
        private System.Windows.Forms.Label labelFont;
        private System.Windows.Forms.TextBox textBoxTyped;
        private System.Windows.Forms.Label labelText;
        private System.Windows.Forms.CheckBox checkThreeD;
        private System.Windows.Forms.Label labelFontStyle;
        private System.Windows.Forms.ComboBox comboFontStyle;
        private System.Windows.Forms.CheckBox checkBold;
        private System.Windows.Forms.CheckBox checkItalic;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonErase;
        private System.Windows.Forms.Panel panelTop;
    }
}
