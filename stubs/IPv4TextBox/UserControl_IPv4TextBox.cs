// Stand-in for the third-party IPv4 entry control used by SearchDialog: one text box that takes a
// dotted IPv4 address.
using System.Net;
using System.Windows.Forms;

namespace IPv4TextBox
{
    public class UserControl_IPv4TextBox : UserControl
    {
        private TextBox textBox = new TextBox();

        public UserControl_IPv4TextBox()
        {
            textBox.BorderStyle = BorderStyle.None;
            textBox.Dock = DockStyle.Fill;
            Controls.Add(textBox);
        }

        /// <summary>
        /// Shows the address; null clears the box.
        /// </summary>
        public IPAddress Value
        {
            set
            {
                textBox.Text = value == null ? "" : value.ToString();
            }
        }

        public override string Text
        {
            get { return textBox.Text.Trim(); }
            set { textBox.Text = value; }
        }
    }
}
