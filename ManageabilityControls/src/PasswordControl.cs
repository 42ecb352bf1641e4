using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ManageabilityControls
{
    /// <summary>
    /// A password box with a check box that masks or shows what was typed.
    /// </summary>
    public partial class PasswordControl : UserControl
    {
        private char _passwordChar = '*';

        /// <summary>
        /// Creates the control with the password hidden.
        /// </summary>
        public PasswordControl()
        {
            InitializeComponent();
            UpdateMask();
        }

        /// <summary>
        /// The password in the text box.
        /// </summary>
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return passwordTextBox.Text; }
            set { passwordTextBox.Text = value; }
        }

        /// <summary>
        /// True when the password is masked with PasswordChar; mirrors the hide check box.
        /// </summary>
        [DefaultValue(true)]
        public bool Hidden
        {
            get { return hideCheckBox.Checked; }
            set { hideCheckBox.Checked = value; }
        }

        /// <summary>
        /// Text of the hide check box.
        /// </summary>
        public string HideText
        {
            get { return hideCheckBox.Text; }
            set { hideCheckBox.Text = value; }
        }

        /// <summary>
        /// Character that stands for each typed character while the password is hidden.
        /// </summary>
        [DefaultValue('*')]
        public char PasswordChar
        {
            get { return _passwordChar; }
            set { _passwordChar = value; UpdateMask(); }
        }

        /// <summary>
        /// Masks or shows the password as the check box says.
        /// </summary>
        private void UpdateMask()
        {
            passwordTextBox.PasswordChar = hideCheckBox.Checked ? _passwordChar : '\0';
        }

        private void hideCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateMask();
        }
    }
}
