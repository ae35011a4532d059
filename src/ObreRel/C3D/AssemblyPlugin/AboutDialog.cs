using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Forms;
using ClassGeneric;
using Infralution.Licensing;
using Infralution.Licensing.Forms;
using ObreRel.C3D.ProjectExplorer;

namespace ObreRel.C3D.AssemblyPlugin
{
	internal sealed class AboutDialog : Form
	{
		internal AboutDialog()
		{
			InitializeComponent();
			// The window title is a localized format string filled with the fixed product name,
			// not with the assembly's product attribute.
			Text = string.Format(ResourceStrings.GetString("AUI_AboutProduct"), "ProjectExplorer for AutoCAD Civil 3D");
			labelProductName.Text = AssemblyProduct;
			labelVersion.Text = string.Format(ResourceStrings.GetString("AUI_ProductVersion"), RentadorProjectExplorer.Version);
			labelCopyright.Text = AssemblyCopyright;
			labelCompany.Text = AssemblyCompany;
			labelTrademark.Text = AssemblyTrademark;
			// BuildLicenseInfo returns an array whose entries 0, 1 and 2 go to textBox3, textBox1
			// and textBox2. licenseButton_Click repeats the same mapping, so both places must
			// change together.
			var licensee = LicenseManager.BuildLicenseInfo(LicenseManager.CurrentAuthenticatedLicense, LicenseManager.ActiveFloatingLicense);
			textBox3.Text = licensee[0];
			textBox1.Text = licensee[1];
			textBox2.Text = licensee[2];
			// Floating licenses cannot be managed from here, and the click handler checks the same
			// flag again before doing anything.
			licenseButton.Enabled = !LicenseManager.UseFloatingLicense;
		}

		private string AssemblyProduct => (Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false).Length == 0 ? "" : ((AssemblyProductAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product);

		private string AssemblyCopyright => (Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false).Length == 0 ? "" : ((AssemblyCopyrightAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright);

		private string AssemblyCompany => (Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false).Length == 0 ? "" : ((AssemblyCompanyAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false)[0]).Company);

		private string AssemblyTrademark => (Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTrademarkAttribute), false).Length == 0 ? "" : ((AssemblyTrademarkAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTrademarkAttribute), false)[0]).Trademark);

		private void AboutDialog_Load(object sender, EventArgs e)
		{
		}

		private void licenseButton_Click(object sender, EventArgs e)
		{
			if (LicenseManager.UseFloatingLicense)
			{
				return;
			}
			// With an already valid license, the install form is shown once and whatever it
			// returns replaces the current license, even if the result is not valid.
			if (LicenseManager.CurrentAuthenticatedLicense != null && LicenseManager.CurrentAuthenticatedLicense.Status == AuthenticatedLicenseStatus.Valid)
			{
				var authenticatedLicenseInstallForm = new AuthenticatedLicenseInstallForm();
				LicenseManager.CurrentAuthenticatedLicense = authenticatedLicenseInstallForm.ShowDialog(LicenseManager.LicenseProvider, LicenseManager.CurrentAuthenticatedLicense, "ProjectExplorer for AutoCAD Civil 3D");
			}
			else
			{
				// The loop ends only when a valid license is current or when the evaluation dialog
				// returns Exit or Continue. Any other result shows the evaluation dialog again.
				while (LicenseManager.CurrentAuthenticatedLicense == null || LicenseManager.CurrentAuthenticatedLicense.Status != AuthenticatedLicenseStatus.Valid)
				{
					var registryEvaluationMonitor = new RegistryEvaluationMonitor("b4dqDw76jTN88mXG");
					var evaluationDialog = new EvaluationDialog();
					var evaluationDialogResult = evaluationDialog.ShowDialog(registryEvaluationMonitor, "ProjectExplorer for AutoCAD Civil 3D");
					// Returning here skips the expiry check and text box refresh below, so the
					// boxes keep their previous contents.
					if (evaluationDialogResult == EvaluationDialogResult.Exit || evaluationDialogResult == EvaluationDialogResult.Continue)
					{
						return;
					}
					if (evaluationDialogResult == EvaluationDialogResult.InstallLicense)
					{
						var authenticatedLicenseInstallForm2 = new AuthenticatedLicenseInstallForm();
						LicenseManager.CurrentAuthenticatedLicense = authenticatedLicenseInstallForm2.ShowDialog(LicenseManager.LicenseProvider, LicenseManager.CurrentAuthenticatedLicense, "ProjectExplorer for AutoCAD Civil 3D");
					}
				}
			}
			// Runs after either branch so that EvaluationAccepted reflects the license that was
			// just installed or kept.
			LicenseManager.EvaluationAccepted = LicenseManager.CheckLicenseExpiry();
			var array = LicenseManager.BuildLicenseInfo(LicenseManager.CurrentAuthenticatedLicense, LicenseManager.ActiveFloatingLicense);
			textBox1.Text = array[1];
			textBox2.Text = array[2];
			textBox3.Text = array[0];
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Text, positions and images come from the form's resource file through ApplyResources.
		/// okButton returns Cancel and is also the CancelButton, so both the button and Esc close
		/// the dialog.
		/// </summary>
		private void InitializeComponent()
		{
			var componentResourceManager = new ComponentResourceManager(typeof(AboutDialog));
			labelProductName = new Label();
			labelVersion = new Label();
			labelCopyright = new Label();
			okButton = new Button();
			licenseButton = new Button();
			labelCompany = new Label();
			logoPictureBox = new PictureBox();
			labelTrademark = new Label();
			labelSerialNumber = new Label();
			labelLicenseType = new Label();
			labelLicensedTo = new Label();
			textBox1 = new TextBox();
			textBox2 = new TextBox();
			textBox3 = new TextBox();
			((ISupportInitialize)logoPictureBox).BeginInit();
			SuspendLayout();
			componentResourceManager.ApplyResources(labelProductName, "labelProductName");
			labelProductName.Name = "labelProductName";
			componentResourceManager.ApplyResources(labelVersion, "labelVersion");
			labelVersion.Name = "labelVersion";
			componentResourceManager.ApplyResources(labelCopyright, "labelCopyright");
			labelCopyright.Name = "labelCopyright";
			componentResourceManager.ApplyResources(okButton, "okButton");
			okButton.DialogResult = DialogResult.Cancel;
			okButton.Name = "okButton";
			componentResourceManager.ApplyResources(licenseButton, "licenseButton");
			licenseButton.Name = "licenseButton";
			licenseButton.UseVisualStyleBackColor = true;
			licenseButton.Click += licenseButton_Click;
			componentResourceManager.ApplyResources(labelCompany, "labelCompany");
			labelCompany.Name = "labelCompany";
			logoPictureBox.BorderStyle = BorderStyle.FixedSingle;
			componentResourceManager.ApplyResources(logoPictureBox, "pictureBox1");
			logoPictureBox.Name = "pictureBox1";
			logoPictureBox.TabStop = false;
			componentResourceManager.ApplyResources(labelTrademark, "labelTrademark");
			labelTrademark.Name = "labelTrademark";
			componentResourceManager.ApplyResources(labelSerialNumber, "labelSerialNumber");
			labelSerialNumber.Name = "labelSerialNumber";
			componentResourceManager.ApplyResources(labelLicenseType, "labelLicenseType");
			labelLicenseType.BackColor = SystemColors.Control;
			labelLicenseType.Name = "labelLicenseType";
			componentResourceManager.ApplyResources(labelLicensedTo, "labelLicensedTo");
			labelLicensedTo.Name = "labelLicensedTo";
			componentResourceManager.ApplyResources(textBox1, "textBox1");
			textBox1.BackColor = SystemColors.Control;
			textBox1.Name = "textBox1";
			componentResourceManager.ApplyResources(textBox2, "textBox2");
			textBox2.BackColor = SystemColors.Control;
			textBox2.Name = "textBox2";
			componentResourceManager.ApplyResources(textBox3, "textBox3");
			textBox3.BackColor = SystemColors.Control;
			textBox3.Name = "textBox3";
			componentResourceManager.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Dpi;
			CancelButton = okButton;
			Controls.Add(textBox3);
			Controls.Add(textBox2);
			Controls.Add(textBox1);
			Controls.Add(labelLicensedTo);
			Controls.Add(labelLicenseType);
			Controls.Add(labelSerialNumber);
			Controls.Add(logoPictureBox);
			Controls.Add(labelCompany);
			Controls.Add(licenseButton);
			Controls.Add(okButton);
			Controls.Add(labelCopyright);
			Controls.Add(labelVersion);
			Controls.Add(labelProductName);
			Controls.Add(labelTrademark);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			HelpButton = true;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "AboutForm";
			ShowInTaskbar = false;
			Load += AboutDialog_Load;
			((ISupportInitialize)logoPictureBox).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		private IContainer components;

		private Label labelProductName;

		private Label labelVersion;

		private Label labelCopyright;

		private Button okButton;

		private Button licenseButton;

		private Label labelCompany;

		private PictureBox logoPictureBox;

		private Label labelTrademark;

		private Label labelSerialNumber;

		private Label labelLicenseType;

		private Label labelLicensedTo;

		private TextBox textBox1;

		private TextBox textBox2;

		private TextBox textBox3;
	}
}
