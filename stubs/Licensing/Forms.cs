// Stand-in of the licensing library's forms (Infralution.Licensing.Forms), written from the project's calls;
// not the real library. The evaluation has ended (no Continue) and no licence can be installed.
using System.Drawing;
using System.Windows.Forms;

namespace Infralution.Licensing.Forms
{
    /// <summary>
    /// Each form builds its fixed layout in the constructor and gives its buttons OK and Cancel
    /// results, set as AcceptButton and CancelButton so that Enter and Escape press them. The
    /// overloads taking a product name title the form and show it modally through the base
    /// ShowDialog, then turn the Windows Forms result into the library's own return value.
    /// </summary>
    public enum EvaluationDialogResult
    {
        Exit,
        Continue,
        InstallLicense
    }

    public class EvaluationDialog : Form
    {
        readonly Label messageLabel = new Label { Location = new Point(12, 12), Size = new Size(360, 60) };

        public EvaluationDialog()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(384, 120);
            var installButton = new Button { Text = "Install License...", DialogResult = DialogResult.OK, Location = new Point(168, 84), Size = new Size(120, 24) };
            var exitButton = new Button { Text = "Exit", DialogResult = DialogResult.Cancel, Location = new Point(296, 84), Size = new Size(76, 24) };
            Controls.AddRange(new Control[] { messageLabel, installButton, exitButton });
            AcceptButton = installButton;
            CancelButton = exitButton;
        }

        /// <summary>Offers Install License and Exit only; closing the dialog is Exit.</summary>
        public EvaluationDialogResult ShowDialog(EvaluationMonitor evaluationMonitor, string productName)
        {
            Text = productName;
            messageLabel.Text = "The evaluation period of " + productName + " has ended. Install a license to go on using it.";
            return ShowDialog() == DialogResult.OK ? EvaluationDialogResult.InstallLicense : EvaluationDialogResult.Exit;
        }
    }

    public class AuthenticatedLicenseInstallForm : Form
    {
        readonly TextBox keyBox = new TextBox { Location = new Point(12, 32), Size = new Size(360, 20) };

        public AuthenticatedLicenseInstallForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(384, 96);
            var keyLabel = new Label { Text = "License key:", Location = new Point(12, 12), AutoSize = true };
            var installButton = new Button { Text = "Install", DialogResult = DialogResult.OK, Location = new Point(216, 64), Size = new Size(76, 24) };
            var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(296, 64), Size = new Size(76, 24) };
            Controls.AddRange(new Control[] { keyLabel, keyBox, installButton, cancelButton });
            AcceptButton = installButton;
            CancelButton = cancelButton;
        }

        /// <summary>Returns the licence in force afterwards: an entered key is refused, so it stays the
        /// given one (never valid in the stand-in).</summary>
        public AuthenticatedLicense ShowDialog(AuthenticatedLicenseProvider licenseProvider, AuthenticatedLicense license, string productName)
        {
            Text = productName + " - Install License";
            if (ShowDialog() == DialogResult.OK && licenseProvider.GetEncryptedLicenseProvider().ValidateLicenseKey(keyBox.Text) == null)
            {
                MessageBox.Show("The license key is not valid.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return license;
        }
    }
}
