using IconTests.Properties;
using IconTests.UI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IconTests
{
    internal sealed partial class MainForm
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            try
            {
                //Fix GDI issues caused by ToolStripSplitButton.
                if (this.toolButtonPen != null && !this.toolButtonPen.IsDisposed)
                    this.toolButtonPen.Dispose();

                if (this.toolButtonText != null && !this.toolButtonText.IsDisposed)
                    this.toolButtonText.Dispose();

                // Removes the handlers Init attached. Removing with new delegate instances works
                // because delegates compare by target and method.
                if (propertyBlock != null && !propertyBlock.IsDisposed)
                {
                    propertyBlock.ColorSelectionChanged -= new EventHandler(ColorPropertyChange);
                    propertyBlock.FontSizeChanged -= new EventHandler(ColorPropertyChange);
                    propertyBlock.TextChanging -= new EventHandler(AddTextClick);
                    propertyBlock.CheckChange -= new EventHandler(ThreeDClick);
                    propertyBlock.EraseClicked -= new EventHandler(ClearDrawClick);
                    propertyBlock.CloseClicked -= new EventHandler(PropertyCloseClick);
                }

                // Child controls are disposed before base.Dispose, and the IsDisposed check skips
                // any already disposed above.
                for (int i = 0; i < this.Controls.Count; i++)
                {
                    if (this.Controls[i] != null && !this.Controls[i].IsDisposed)
                        this.Controls[i].Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// KeyPreview is set here so the form's KeyUp sees Escape even when a child control has
        /// focus.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            this.menuMain = new ToolStrip();
            this.toolButtonExportImport = new ToolStripSplitButton();
            this.toolButtonText = new ToolStripSplitButton();
            this.toolButtonPen = new ToolStripSplitButton();
            this.toolButtonClear = new ToolStripSplitButton();
            this.toolButtonLeft = new ToolStripButton();
            this.toolButtonRotate = new ToolStripButton();
            this.toolButtonInfo = new ToolStripButton();
            this.contextMenu = new ContextMenuStrip(this.components);
            this.imageMenuItem = new ToolStripMenuItem();
            this.importMenuItem = new ToolStripMenuItem();
            this.exportMenuItem = new ToolStripMenuItem();
            this.textMenuItem = new ToolStripMenuItem();
            this.penContextItem = new ToolStripMenuItem();
            this.clearMenuItem = new ToolStripMenuItem();
            this.allMenuItem = new ToolStripMenuItem();
            this.textClearMenuItem = new ToolStripMenuItem();
            this.penClearMenuItem = new ToolStripMenuItem();
            this.pasteClipMenuItem = new ToolStripMenuItem();
            this.propertyBlock = new PropertyBlock();
            this.imageHolder = new ImagePlaceholder();
            this.menuMain.SuspendLayout();
            this.contextMenu.SuspendLayout();
            ((ISupportInitialize)(this.imageHolder)).BeginInit();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.AutoSize = false;
            this.menuMain.BackColor = Color.FromArgb(((Int32)(((Byte)(203)))), ((Int32)(((Byte)(225)))), ((Int32)(((Byte)(252)))));
            this.menuMain.CanOverflow = false;
            this.menuMain.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.menuMain.GripStyle = ToolStripGripStyle.Hidden;
            this.menuMain.Items.AddRange(new ToolStripItem[] {
            this.toolButtonExportImport,
            this.toolButtonText,
            this.toolButtonPen,
            this.toolButtonClear,
            this.toolButtonLeft,
            this.toolButtonRotate,
            this.toolButtonInfo});
            this.menuMain.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.menuMain.Location = new System.Drawing.Point(0, 0);
            this.menuMain.Margin = new Padding(1);
            this.menuMain.Name = "menuMain";
            this.menuMain.Size = new Size(664, 35);
            this.menuMain.Stretch = true;
            this.menuMain.TabIndex = 0;
            this.menuMain.TabStop = true;
            // 
            // toolButtonExportImport
            // 
            this.toolButtonExportImport.AutoSize = false;
            this.toolButtonExportImport.AutoToolTip = false;
            this.toolButtonExportImport.BackColor = Color.FromArgb(((Int32)(((Byte)(203)))), ((Int32)(((Byte)(225)))), ((Int32)(((Byte)(252)))));
            this.toolButtonExportImport.BackgroundImageLayout = ImageLayout.None;
            this.toolButtonExportImport.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolButtonExportImport.DropDownButtonWidth = 12;
            this.toolButtonExportImport.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.toolButtonExportImport.ForeColor = Color.Black;
            this.toolButtonExportImport.Image = ((Image)(resources.GetObject("toolButtonExportImport.Image")));
            this.toolButtonExportImport.ImageTransparentColor = Color.Magenta;
            this.toolButtonExportImport.Name = "toolButtonExportImport";
            this.toolButtonExportImport.Overflow = ToolStripItemOverflow.Never;
            this.toolButtonExportImport.Size = new Size(125, 32);
            this.toolButtonExportImport.Text = "&IMAGE";
            this.toolButtonExportImport.ButtonClick += new EventHandler(ImportSplitClick);
            // 
            // toolButtonText
            // 
            this.toolButtonText.AutoSize = false;
            this.toolButtonText.AutoToolTip = false;
            this.toolButtonText.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolButtonText.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.toolButtonText.ForeColor = Color.Black;
            this.toolButtonText.Image = ((Image)(resources.GetObject("toolButtonText.Image")));
            this.toolButtonText.ImageTransparentColor = Color.Magenta;
            this.toolButtonText.Margin = new Padding(0);
            this.toolButtonText.Name = "toolButtonText";
            this.toolButtonText.Overflow = ToolStripItemOverflow.Never;
            this.toolButtonText.Size = new Size(125, 35);
            this.toolButtonText.Text = "&TEXT";
            this.toolButtonText.ButtonClick += new EventHandler(TextSplitClick);
            // 
            // toolButtonPen
            // 
            this.toolButtonPen.AutoSize = false;
            this.toolButtonPen.AutoToolTip = false;
            this.toolButtonPen.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolButtonPen.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.toolButtonPen.ForeColor = Color.Black;
            this.toolButtonPen.Image = ((Image)(resources.GetObject("toolButtonPen.Image")));
            this.toolButtonPen.ImageTransparentColor = Color.Magenta;
            this.toolButtonPen.Margin = new Padding(0);
            this.toolButtonPen.Name = "toolButtonPen";
            this.toolButtonPen.Overflow = ToolStripItemOverflow.Never;
            this.toolButtonPen.Size = new Size(125, 35);
            this.toolButtonPen.Text = "&PEN";
            this.toolButtonPen.ButtonClick += new EventHandler(PenSplitClick);
            // 
            // toolButtonClear
            // 
            this.toolButtonClear.AutoSize = false;
            this.toolButtonClear.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolButtonClear.Image = ((Image)(resources.GetObject("toolButtonClear.Image")));
            this.toolButtonClear.ImageTransparentColor = Color.Magenta;
            this.toolButtonClear.Name = "toolButtonClear";
            this.toolButtonClear.Size = new Size(125, 35);
            this.toolButtonClear.Text = "&CLEAR";
            this.toolButtonClear.ButtonClick += new EventHandler(ClearButtonClick);
            // 
            // toolButtonLeft
            // 
            this.toolButtonLeft.AutoSize = false;
            this.toolButtonLeft.AutoToolTip = false;
            this.toolButtonLeft.BackgroundImageLayout = ImageLayout.Stretch;
            this.toolButtonLeft.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolButtonLeft.Image = Resources.ArrowCurve_Blue_Left_32x42;
            this.toolButtonLeft.ImageTransparentColor = Color.Transparent;
            this.toolButtonLeft.Name = "toolButtonLeft";
            this.toolButtonLeft.Size = new Size(48, 35);
            this.toolButtonLeft.Text = "Rotate Left";
            this.toolButtonLeft.Click += new EventHandler(RotateLeftClick);
            // 
            // toolButtonRotate
            // 
            this.toolButtonRotate.AutoSize = false;
            this.toolButtonRotate.AutoToolTip = false;
            this.toolButtonRotate.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolButtonRotate.Image = Resources.ArrowCurve_Blue_Right_32x42;
            this.toolButtonRotate.ImageTransparentColor = Color.Transparent;
            this.toolButtonRotate.Name = "toolButtonRotate";
            this.toolButtonRotate.Size = new Size(48, 35);
            this.toolButtonRotate.Text = "Rotate Right";
            this.toolButtonRotate.Click += new EventHandler(RotateRightClick);
            // 
            // toolButtonInfo
            // 
            this.toolButtonInfo.AutoSize = false;
            this.toolButtonInfo.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolButtonInfo.ForeColor = Color.Black;
            this.toolButtonInfo.Image = Resources.Tip32x42;
            this.toolButtonInfo.ImageScaling = ToolStripItemImageScaling.None;
            this.toolButtonInfo.ImageTransparentColor = Color.Magenta;
            this.toolButtonInfo.Name = "toolButtonInfo";
            this.toolButtonInfo.Size = new Size(48, 35);
            this.toolButtonInfo.Click += new EventHandler(ButtonInfoClick);
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new ToolStripItem[] { this.imageMenuItem, this.textMenuItem, this.penContextItem, this.clearMenuItem, this.pasteClipMenuItem });
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.RenderMode = ToolStripRenderMode.Professional;
            this.contextMenu.Size = new Size(189, 114);
            this.contextMenu.Opening += new CancelEventHandler(ContextOpening);
            // 
            // imageMenuItem
            // 
            this.imageMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.importMenuItem, this.exportMenuItem });
            this.imageMenuItem.Name = "imageMenuItem";
            this.imageMenuItem.Size = new Size(188, 22);
            this.imageMenuItem.Text = "Image";
            // 
            // importMenuItem
            // 
            this.importMenuItem.Name = "importMenuItem";
            this.importMenuItem.Size = new Size(110, 22);
            this.importMenuItem.Text = "Import";
            this.importMenuItem.Click += new EventHandler(OpenClick);
            // 
            // exportMenuItem
            // 
            this.exportMenuItem.Name = "exportMenuItem";
            this.exportMenuItem.Size = new Size(110, 22);
            this.exportMenuItem.Text = "Export";
            this.exportMenuItem.Click += new EventHandler(SaveClick);
            // 
            // textMenuItem
            // 
            this.textMenuItem.Name = "textMenuItem";
            this.textMenuItem.Size = new Size(188, 22);
            this.textMenuItem.Text = "Text Properties";
            this.textMenuItem.Click += new EventHandler(TextSplitClick);
            // 
            // penContextItem
            // 
            this.penContextItem.Name = "penContextItem";
            this.penContextItem.Size = new Size(188, 22);
            this.penContextItem.Text = "Pen Properties";
            this.penContextItem.Click += new EventHandler(PenSplitClick);
            // 
            // clearMenuItem
            // 
            this.clearMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.allMenuItem, this.textClearMenuItem, this.penClearMenuItem });
            this.clearMenuItem.Name = "clearMenuItem";
            this.clearMenuItem.Size = new Size(188, 22);
            this.clearMenuItem.Text = "Clear";
            // 
            // allMenuItem
            // 
            this.allMenuItem.Name = "allMenuItem";
            this.allMenuItem.Size = new Size(96, 22);
            this.allMenuItem.Text = "All";
            this.allMenuItem.Click += new EventHandler(ClearAllItemClick);
            // 
            // textClearMenuItem
            // 
            this.textClearMenuItem.Name = "textClearMenuItem";
            this.textClearMenuItem.Size = new Size(96, 22);
            this.textClearMenuItem.Text = "Text";
            this.textClearMenuItem.Click += new EventHandler(ClearAllItemClick);
            // 
            // penClearMenuItem
            // 
            this.penClearMenuItem.Name = "penClearMenuItem";
            this.penClearMenuItem.Size = new Size(96, 22);
            this.penClearMenuItem.Text = "Pen";
            this.penClearMenuItem.Click += new EventHandler(ClearAllItemClick);
            // 
            // pasteClipMenuItem
            // 
            this.pasteClipMenuItem.Name = "pasteClipMenuItem";
            this.pasteClipMenuItem.Size = new Size(188, 22);
            this.pasteClipMenuItem.Text = "Paste From Clipboard";
            this.pasteClipMenuItem.Click += new EventHandler(PasteImageClick);
            // 
            // propertyBlock
            // 
            this.propertyBlock.BackColor = Color.White;
            this.propertyBlock.Dock = DockStyle.Right;
            this.propertyBlock.Font = new Font("Segoe UI", 9F);
            this.propertyBlock.Location = new Point(439, 35);
            this.propertyBlock.Name = "propertyBlock";
            this.propertyBlock.Padding = new Padding(3);
            this.propertyBlock.Size = new Size(225, 447);
            this.propertyBlock.TabIndex = 1;
            this.propertyBlock.Visible = false;
            // 
            // imageHolder
            // 
            this.imageHolder.AccessibleDescription = "Custom image to convert to icon.";
            this.imageHolder.AccessibleName = "Custom Image";
            this.imageHolder.BackColor = Color.Transparent;
            this.imageHolder.BackgroundImageLayout = ImageLayout.Stretch;
            this.imageHolder.Dock = DockStyle.Fill;
            this.imageHolder.ImageAlpha = 1F;
            this.imageHolder.Location = new Point(0, 35);
            this.imageHolder.Margin = new Padding(0);
            this.imageHolder.MinimumSize = new Size(16, 16);
            this.imageHolder.Name = "imageHolder";
            this.imageHolder.Size = new Size(664, 447);
            this.imageHolder.SizeMode = PictureBoxSizeMode.StretchImage;
            this.imageHolder.TabIndex = 3;
            this.imageHolder.TabStop = false;
            this.imageHolder.Text = string.Empty;
            this.imageHolder.Click += new EventHandler(Image_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(664, 482);
            this.ContextMenuStrip = this.contextMenu;
            this.Controls.Add(this.propertyBlock);
            this.Controls.Add(this.imageHolder);
            this.Controls.Add(this.menuMain);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new Size(640, 480);
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Icons[BETA] by MiroNor";
            this.KeyUp += new KeyEventHandler(MainForm_KeyUp);
            this.Resize += new EventHandler(MainForm_Resize);
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.contextMenu.ResumeLayout(false);
            ((ISupportInitialize)(this.imageHolder)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
