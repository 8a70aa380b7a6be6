using System.Drawing;
using System.Windows.Forms;

namespace VALVIVEX.Teltevo.VALVIVEXVision
{
    /// <summary>
    /// Asks for one value: the prompt, a text box, OK and Cancel.
    /// </summary>
    public class TextPromptBox : Form
    {
        private readonly TextBox valueTextBox = new TextBox();

        public TextPromptBox(string prompt, string title)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(360, 110);

            Label promptLabel = new Label { Text = prompt, Location = new Point(12, 9), Size = new Size(336, 30) };
            valueTextBox.Location = new Point(12, 42);
            valueTextBox.Width = 336;
            Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(192, 75) };
            Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(273, 75) };

            Controls.AddRange(new Control[] { promptLabel, valueTextBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        public string Value
        {
            get { return valueTextBox.Text; }
        }
    }
}
