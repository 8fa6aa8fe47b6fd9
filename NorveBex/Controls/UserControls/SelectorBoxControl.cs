/*
 * A selectable box pairs a captioned group box with a radio button and makes sibling boxes in one
 * parent act as a single exclusive choice. Checking any box's radio button clears every other
 * SelectorBoxControl in that parent, then raises Selected. A static flag shared by all instances
 * stops that clearing from cascading back through the siblings' own handlers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NorveBex.Controls.UserControls
{
    public partial class SelectorBoxControl : UserControl
    {
        public delegate void SelectedHandler(object sender);
        public event SelectedHandler Selected;
        /// <summary>
        /// Static, so one flag covers every instance in every parent; while it is true,
        /// CheckedChanged handlers do nothing.
        /// </summary>
        static bool performSelection;

        [Category("Appearance"),
         Description("Specifies the text which'll be displayed in the top of the control.")]
        public string Caption
        {
            get { return this.groupBox.Text; }
            set { this.groupBox.Text = value; }
        }

        [Description("Specifies if the SelectorBox is selected.")]
        [Category("Appearance"), DefaultValue(false)]
        public bool IsSelected {
            get { return radioButton.Checked; }
            set {
                radioButton.Checked = value;
                // Selected is raised only when the box is set to true; clearing it raises nothing.
                if (value && Selected != null)
                {
                    Selected(this);
                }
            }
        }

        public SelectorBoxControl()
        {
            InitializeComponent();
        }

        public void BindControlFonts()
        {
            foreach (Control control in this.groupBox.Controls)
            {
                if (control is Label)
                {
                    // Only Label children are bound; each one then follows this control's Font.
                    control.DataBindings.Add("Font", this, "Font");
                }
            }
        }

        public void UnBindControlFonts()
        {
            foreach (Control control in this.groupBox.Controls) 
            {
                if (control is Label)
                {
                    // Clear removes every binding on the label, not just the Font binding.
                    control.DataBindings.Clear();
                }
            }
        }


        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (!performSelection)
            {
                if (this.Parent != null)
                {
                    // Each sibling that is cleared fires its own CheckedChanged, which sees this
                    // flag and returns at once instead of clearing other boxes.
                    performSelection = true;
                    foreach (Control control in this.Parent.Controls)
                    {
                        // Siblings are told apart by reference, so only this box is left as it is.
                        if (control is SelectorBoxControl &&
                            control != this)
                        {
                            ((SelectorBoxControl) control).IsSelected = false;
                        }
                    }
                    performSelection = false;
                }
                // Unchecking this box still clears its siblings above but raises no event.
                if (radioButton.Checked && Selected != null) {
                    Selected(this);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                if (components != null)
                    components.Dispose();
                if (groupBox != null) {
                    // Removes the label bindings added by BindControlFonts before the base control
                    // is disposed.
                    UnBindControlFonts();
                }
            }
            base.Dispose(disposing);
        }
    }
}
