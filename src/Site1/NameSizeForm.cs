/*
 * Lets the user edit the name and size of a preview control that a derived form supplies. Name
 * edits go straight to the preview's Text. The size spinner changes the width and sets the height
 * through the supplied function.
 */
using System;
using System.Windows.Forms;

namespace Site1
{
    /// <summary>
    /// The dialog of LedForm and RockerForm: a name box whose edits go to the preview's Text, and a
    /// size spinner as in DialCalForm that keeps the preview's proportions.
    /// </summary>
    public class NameSizeForm : Form
    {
        /// <summary>
        /// Owned by this form once added to Controls. Its Text and Size are the values a caller
        /// reads back.
        /// </summary>
        private Control preview;
        private int minimumWidth;
        private int maximumWidth;
        /// <summary>
        /// Computes the preview's height from a width. For example, n =&gt; n / 2 keeps a 2:1
        /// shape.
        /// </summary>
        private Func<int, int> heightOf;
        private TextBox textBoxName;
        private VScrollBar vScrollBarSize;
        private Label labelName;
        private Label labelSize;
        private Button buttonCancel;
        private Button buttonOK;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The fields must be set before InitializeComponent, because it places and adds preview.
        /// The size is applied afterwards.
        /// </summary>
        protected NameSizeForm(Control preview, System.Drawing.Size size, int minimumWidth, int maximumWidth, Func<int, int> heightOf)
        {
            this.preview = preview;
            this.minimumWidth = minimumWidth;
            this.maximumWidth = maximumWidth;
            this.heightOf = heightOf;
            InitializeComponent();
            this.preview.Size = size;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Loads the name box from the preview.
        /// </summary>
        public void InitialDialog()
        {
            this.textBoxName.Text = this.preview.Text;
        }

        private void InitializeComponent()
        {
            this.textBoxName = new TextBox();
            this.vScrollBarSize = new VScrollBar();
            this.labelName = new Label();
            this.labelSize = new Label();
            this.buttonCancel = new Button();
            this.buttonOK = new Button();
            base.SuspendLayout();
            this.preview.Location = new System.Drawing.Point(0x10, 0x10);
            this.preview.TabIndex = 0;
            this.textBoxName.Location = new System.Drawing.Point(0xe8, 0x10);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.TabIndex = 1;
            this.textBoxName.Text = "";
            this.textBoxName.TextChanged += new EventHandler(this.textBoxName_TextChanged);
            this.labelName.Location = new System.Drawing.Point(0xa0, 0x10);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(0x38, 0x17);
            this.labelName.TabIndex = 2;
            this.labelName.Text = "NAME";
            this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.vScrollBarSize.Location = new System.Drawing.Point(0xa0, 0x38);
            this.vScrollBarSize.Name = "vScrollBarSize";
            this.vScrollBarSize.Size = new System.Drawing.Size(0x10, 0x18);
            this.vScrollBarSize.TabIndex = 3;
            this.vScrollBarSize.Value = 5;
            this.vScrollBarSize.Scroll += new ScrollEventHandler(this.vScrollBarSize_Scroll);
            this.labelSize.Location = new System.Drawing.Point(0xb4, 0x38);
            this.labelSize.Name = "labelSize";
            this.labelSize.Size = new System.Drawing.Size(60, 0x17);
            this.labelSize.TabIndex = 4;
            this.labelSize.Text = "SIZE";
            this.labelSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(0xb0, 0x80);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(0x40, 0x17);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "CANCEL";
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(0x100, 0x80);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(0x40, 0x17);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "OK";
            base.ClientSize = new System.Drawing.Size(0x150, 0xa0);
            base.Controls.Add(this.preview);
            base.Controls.Add(this.textBoxName);
            base.Controls.Add(this.labelName);
            base.Controls.Add(this.vScrollBarSize);
            base.Controls.Add(this.labelSize);
            base.Controls.Add(this.buttonCancel);
            base.Controls.Add(this.buttonOK);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            base.ResumeLayout(false);
        }

        private void vScrollBarSize_Scroll(object sender, ScrollEventArgs e)
        {
            int width = this.preview.Width;
            // A spinner as in DialCalForm: below the rest value 5 grows, above 5 shrinks, 4 pixels
            // a click, within minimumWidth..maximumWidth.
            if ((e.NewValue > 5) && (width > this.minimumWidth))
            {
                width -= 4;
            }
            if ((e.NewValue < 5) && (width < this.maximumWidth))
            {
                width += 4;
            }
            // Only the width is stepped; the height is always derived from it, so the preview
            // keeps its shape.
            this.preview.Size = new System.Drawing.Size(width, this.heightOf(width));
            e.NewValue = 5;
        }

        private void textBoxName_TextChanged(object sender, EventArgs e)
        {
            // Every edit goes straight to the preview, even if the dialog is later cancelled.
            this.preview.Text = this.textBoxName.Text;
        }
    }
}
