/*
 * Decides at AutoCAD start-up whether the ProjectExplorer form may open, using either a floating
 * seat leased from a network license server or an authenticated license file with an evaluation
 * fallback. The registry picks the mode: RunStartupLicensing reads it and then takes one of the
 * two paths. In floating mode, RequestFloatingLicense leases a seat through the lazily built
 * LicenseServer client. A 20-second WinForms timer then calls AcquireLicense to renew the lease,
 * and the application exits if a lease is lost and cannot be regained. All state is held in static
 * fields shared by these methods, so the class acts as a single process-wide licensing session.
 */
using System;
using System.Security;
using System.ServiceModel;
using System.Windows.Forms;
using System.Xml;
using Infralution.Licensing;
using Infralution.Licensing.Forms;
using Microsoft.Win32;
using ObreRel.C3D.ProjectExplorer;
using ObreRel.C3D.ProjectExplorer.LicenseService;
using AcadApplication = Autodesk.AutoCAD.ApplicationServices.Application;
using AcadCoreApplication = Autodesk.AutoCAD.ApplicationServices.Core.Application;

internal sealed class LicenseManager
{
	static LicenseManager()
	{
		LicenseManager.licenseServerAddress = "";
		LicenseManager.ConcurrentSeatLimit = 4;
		LicenseManager.EvaluationAccepted = true;
		// The path must be resolved before the provider is built, because the provider is given it
		// as its license file location.
		LicenseManager.licenseFilePath = LicenseManager.GetLicenseFilePath();
		LicenseManager.LicenseProvider = new AuthenticatedLicenseProvider("<AuthenticatedLicenseParameters>\r\n\t          <EncryptedLicenseParameters>\r\n\t            <ProductName>VALNEBEX Solutions ProjectExplorer Software for AutoCAD Civil 3D (v1.0)</ProductName>\r\n\t            <RSAKeyValue>\r\n\t              <Modulus>LICENSE_RSA_MODULUS_PLACEHOLDER</Modulus>\r\n\t              <Exponent>AQAB</Exponent>\r\n\t            </RSAKeyValue>\r\n\t            <DesignSignature>DESIGN_SIGNATURE_PLACEHOLDER</DesignSignature>\r\n\t            <RuntimeSignature>RUNTIME_SIGNATURE_PLACEHOLDER</RuntimeSignature>\r\n\t            <KeyStrength>7</KeyStrength>\r\n\t            <ChecksumProductInfo>True</ChecksumProductInfo>\r\n\t          </EncryptedLicenseParameters>\r\n\t          <AuthenticationServerURL>http://licensing.example/AuthenticationService.asmx</AuthenticationServerURL>\r\n\t          <ServerRSAKeyValue>\r\n\t            <Modulus>SERVER_RSA_MODULUS_PLACEHOLDER</Modulus>\r\n\t            <Exponent>AQAB</Exponent>\r\n\t          </ServerRSAKeyValue>\r\n\t        </AuthenticatedLicenseParameters>", LicenseManager.licenseFilePath);
	}

	private static LicenseServerClient LicenseServer
	{
		get
		{
			if (LicenseManager.serverClient == null)
			{
				WSHttpBinding wshttpBinding = new WSHttpBinding(SecurityMode.None);
				string remoteAddress = string.Format("http://{0}:{1}/RentadorNetworkLicensingSvc/LicenseServer/", LicenseManager.licenseServerAddress, LicenseManager.licenseServerPort);
				EndpointAddress endpointAddress = new EndpointAddress(remoteAddress);
				LicenseManager.serverClient = new LicenseServerClient(wshttpBinding, endpointAddress);
			}
			return LicenseManager.serverClient;
		}
	}

	private static void ResetServerClient()
	{
		// Abort rather than Close, because the channel may already be faulted after a failed call.
		LicenseManager.serverClient.Abort();
		LicenseManager.serverClient = null;
	}

	private static void ValidateLicenseKey(string licenseKey)
	{
		EncryptedLicenseProvider encryptedLicenseProvider = LicenseManager.LicenseProvider.GetEncryptedLicenseProvider();
		EncryptedLicense encryptedLicense = encryptedLicenseProvider.ValidateLicenseKey(licenseKey);
		// A key counts as valid only if the provider accepts it and it carries product info.
		// Otherwise an ApplicationException is thrown, which the callers' catch blocks treat like
		// any other failure.
		if (encryptedLicense == null || string.IsNullOrEmpty(encryptedLicense.ProductInfo))
		{
			throw new ApplicationException(ResourceStrings.aor("LUI_Exception_InvalidLicenseKey"));
		}
	}

	private static FloatingLicense RequestFloatingLicense(string address, int port)
	{
		FloatingLicense result = null;
		// With no configured server address, no request is made and null is returned.
		if (string.IsNullOrEmpty(address))
		{
			return result;
		}
		// The loop repeats until a seat is obtained or the user chooses Cancel. A successful pass
		// leaves text null, so no dialog is shown and the loop ends.
		while (result == null)
		{
			string text = null;
			try
			{
				result = LicenseManager.LicenseServer.GetLicense(Environment.MachineName, 30);
				LicenseManager.ValidateLicenseKey(result.Key);
			}
			catch (FaultException<LicenseLimitFault> faultException)
			{
				// A limit of zero or less means the server has no valid licenses at all. A
				// positive limit means every seat is currently in use, and the message reports
				// that limit.
				if (faultException.Detail.Limit <= 0)
				{
					text = string.Format(ResourceStrings.aor("LUI_NoValidNetworkLicenses"), address, port.ToString());
					text = text.Replace("\n", Environment.NewLine);
				}
				else
				{
					text = string.Format(ResourceStrings.aor("LUI_NoAvailableNetworkLicenses"), faultException.Detail.Limit);
				}
			}
			catch (Exception ex)
			{
				text = string.Format(ResourceStrings.aor("LUI_CommsErrorWithLicenseServer"), new object[]
				{
					ex.Message,
					address,
					port.ToString()
				});
				text = text.Replace("\n", Environment.NewLine);
				// The call may have returned a license whose key then failed validation, so result
				// is cleared to keep the loop going. The client is reset so the next attempt uses
				// a fresh channel.
				result = null;
				LicenseManager.ResetServerClient();
			}
			if (text != null)
			{
				string text2 = string.Format("{0} | {1}", "ProjectExplorer for AutoCAD Civil 3D", ResourceStrings.aor("LUI_CaptionLicensingError"));
				DialogResult dialogResult = MessageBox.Show(text, text2, MessageBoxButtons.RetryCancel, MessageBoxIcon.Hand);
				if (dialogResult == DialogResult.Cancel)
				{
					break;
				}
			}
		}
		return result;
	}

	private static bool RefreshFloatingLicense(string address, int port)
	{
		// A request is made only when no lease is held. A held lease simply reports true, and the
		// heartbeat starts only after a lease is first obtained.
		if (LicenseManager.ActiveFloatingLicense == null && !string.IsNullOrEmpty(address))
		{
			LicenseManager.ActiveFloatingLicense = LicenseManager.RequestFloatingLicense(address, port);
			if (LicenseManager.ActiveFloatingLicense != null)
			{
				LicenseManager.StartHeartbeat();
			}
		}
		return LicenseManager.ActiveFloatingLicense != null;
	}

	internal static void ReleaseFloatingLicense()
	{
		if (LicenseManager.ActiveFloatingLicense != null)
		{
			try
			{
				// Any failure while returning the seat is swallowed. Local state is still cleared
				// below, so shutdown is never blocked by the server.
				LicenseManager.LicenseServer.ReleaseLicense(LicenseManager.ActiveFloatingLicense.Client);
			}
			catch
			{
				LicenseManager.ResetServerClient();
			}
		}
		LicenseManager.ActiveFloatingLicense = null;
		LicenseManager.StopHeartbeat();
	}

	private static void StartHeartbeat()
	{
		if (LicenseManager.heartbeatTimer == null)
		{
			// A System.Windows.Forms timer, so ticks run on the UI thread and can show the retry
			// dialogs raised during renewal.
			LicenseManager.heartbeatTimer = new Timer();
			LicenseManager.heartbeatTimer.Interval = 20000;
			LicenseManager.heartbeatTimer.Tick += LicenseManager.OnHeartbeatTick;
			LicenseManager.heartbeatTimer.Start();
		}
	}

	private static void StopHeartbeat()
	{
		if (LicenseManager.heartbeatTimer != null)
		{
			LicenseManager.heartbeatTimer.Stop();
			LicenseManager.heartbeatTimer.Tick -= LicenseManager.OnHeartbeatTick;
			LicenseManager.heartbeatTimer.Dispose();
			LicenseManager.heartbeatTimer = null;
		}
	}

	private static void OnHeartbeatTick(object sender, EventArgs e)
	{
		// Each tick, every 20 seconds, renews or re-requests the floating lease.
		LicenseManager.AcquireLicense();
	}

	internal static void AcquireLicense()
	{
		if (!LicenseManager.UseFloatingLicense)
		{
			return;
		}
		// The lease is renewed by asking for a new license. On any failure the lease and client
		// are dropped and a new seat is requested interactively. If the user cancels, the WinForms
		// application is told to exit.
		if (LicenseManager.ActiveFloatingLicense != null)
		{
			try
			{
				FloatingLicense renewedLicense = LicenseManager.LicenseServer.GetLicense(Environment.MachineName, 30);
				LicenseManager.ValidateLicenseKey(renewedLicense.Key);
				LicenseManager.ActiveFloatingLicense = renewedLicense;
			}
			catch
			{
				LicenseManager.ActiveFloatingLicense = null;
				LicenseManager.ResetServerClient();
				if (!LicenseManager.RefreshFloatingLicense(LicenseManager.licenseServerAddress, LicenseManager.licenseServerPort))
				{
					Application.Exit();
				}
			}
		}
		else if (!LicenseManager.RefreshFloatingLicense(LicenseManager.licenseServerAddress, LicenseManager.licenseServerPort))
		{
			Application.Exit();
		}
	}

	private static bool ReadUseFloatingLicense()
	{
		RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("Software\\VALNEBEX Solutions\\ProjectExplorer\\1.0");
		if (registryKey != null)
		{
			string text = (string)registryKey.GetValue("UseFloatingLicense");
			// Only the exact string "1" enables floating mode. A missing key or value, or any
			// other text, means the authenticated-license path is used.
			if (text == "1")
			{
				return true;
			}
		}
		return false;
	}

	private static string ReadLicenseServerAddress()
	{
		string result = "";
		RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("Software\\VALNEBEX Solutions\\ProjectExplorer\\1.0");
		if (registryKey != null)
		{
			result = (string)registryKey.GetValue("LicenseServerAddress");
		}
		return result;
	}

	private static int ReadLicenseServerPort()
	{
		int result = 0;
		RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("Software\\VALNEBEX Solutions\\ProjectExplorer\\1.0");
		if (registryKey != null)
		{
			string text = (string)registryKey.GetValue("LicenseServerPort");
			// A missing or non-numeric value leaves the port at 0.
			int.TryParse(text, out result);
		}
		return result;
	}

	internal static void RunStartupLicensing(string version)
	{
		string text = string.Format(ResourceStrings.aor("EUI_StartingProjectExplorer"), new object[]
		{
			"\n",
			version,
			"\n"
		});
		if (AcadCoreApplication.DocumentManager.MdiActiveDocument != null)
		{
			AcadCoreApplication.DocumentManager.MdiActiveDocument.Editor.WriteMessage(text);
		}
		// The floating path always returns here. The main form opens only if a seat was obtained,
		// and EvaluationAccepted stays false.
		LicenseManager.UseFloatingLicense = LicenseManager.ReadUseFloatingLicense();
		if (LicenseManager.UseFloatingLicense)
		{
			LicenseManager.EvaluationAccepted = false;
			LicenseManager.licenseServerAddress = LicenseManager.ReadLicenseServerAddress();
			LicenseManager.licenseServerPort = LicenseManager.ReadLicenseServerPort();
			LicenseManager.RefreshFloatingLicense(LicenseManager.licenseServerAddress, LicenseManager.licenseServerPort);
			if (LicenseManager.ActiveFloatingLicense != null)
			{
				ProjectExplorerForm projectExplorerForm = new ProjectExplorerForm();
				LicenseManager.ShowMainForm(projectExplorerForm);
			}
			return;
		}
		LicenseManager.CurrentAuthenticatedLicense = LicenseManager.LicenseProvider.GetLicense();
		// The evaluation dialog repeats until the license is valid. Exit leaves without opening
		// the form, Continue proceeds as a trial, and InstallLicense lets the user install a key,
		// after which the loop checks that license again.
		while (LicenseManager.CurrentAuthenticatedLicense == null || LicenseManager.CurrentAuthenticatedLicense.Status != AuthenticatedLicenseStatus.Valid)
		{
			EvaluationMonitor evaluationMonitor = new RegistryEvaluationMonitor("b4dqDw76jTN88mXG");
			EvaluationDialog evaluationDialog = new EvaluationDialog();
			EvaluationDialogResult evaluationDialogResult = evaluationDialog.ShowDialog(evaluationMonitor, "ProjectExplorer for AutoCAD Civil 3D");
			if (evaluationDialogResult == EvaluationDialogResult.Exit)
			{
				return;
			}
			if (evaluationDialogResult == EvaluationDialogResult.Continue)
			{
				break;
			}
			if (evaluationDialogResult == EvaluationDialogResult.InstallLicense)
			{
				AuthenticatedLicenseInstallForm authenticatedLicenseInstallForm = new AuthenticatedLicenseInstallForm();
				LicenseManager.CurrentAuthenticatedLicense = authenticatedLicenseInstallForm.ShowDialog(LicenseManager.LicenseProvider, LicenseManager.CurrentAuthenticatedLicense, "ProjectExplorer for AutoCAD Civil 3D");
			}
		}
		// CheckLicenseExpiry returns true only when there is no valid license here, that is, when
		// the user continued as a trial.
		LicenseManager.EvaluationAccepted = LicenseManager.CheckLicenseExpiry();
		ProjectExplorerForm projectExplorerForm2 = new ProjectExplorerForm();
		LicenseManager.ShowMainForm(projectExplorerForm2);
	}

	internal static void ShowMainForm(Form form)
	{
		// The form must be a ProjectExplorerForm, or the casts below throw. Resize handlers are
		// attached after the dialog is shown.
		AcadApplication.ShowModelessDialog(form);
		((ProjectExplorerForm)form).SetResizeHandlers(true);
		((ProjectExplorerForm)form).UpdatePreviewSizes();
	}

	internal static bool CheckLicenseExpiry()
	{
		if (LicenseManager.UseFloatingLicense)
		{
			return false;
		}
		// No valid license means evaluation mode, so true is returned. Every licensed outcome
		// returns false, with or without a warning.
		if (LicenseManager.CurrentAuthenticatedLicense == null || LicenseManager.CurrentAuthenticatedLicense.Status != AuthenticatedLicenseStatus.Valid)
		{
			return true;
		}
		if (!LicenseManager.CurrentAuthenticatedLicense.ExpiryDate.HasValue)
		{
			return false;
		}
		DateTime expiryDate = LicenseManager.CurrentAuthenticatedLicense.ExpiryDate.Value;
		DateTime utcNow = DateTime.UtcNow;
		TimeSpan remaining = expiryDate - utcNow;
		// Convert.ToInt32 rounds the day count. For example, 30.4 days becomes 30 and shows the
		// warning, while 30.6 days becomes 31 and shows nothing. A past expiry gives a negative
		// count, which also warns.
		int days = Convert.ToInt32(remaining.TotalDays);
		if (days <= 30)
		{
			string text = string.Format(ResourceStrings.aor("LUI_LicenseExpiresDays"), days.ToString());
			MessageBox.Show(text, "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
		return false;
	}

	private static string GetLicenseFilePath()
	{
		string text = "\\VALNEBEX Solutions\\Licensing\\ProjectExplorer\\1.0\\License.lic";
		string result = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + text;
		try
		{
			RegistryKey registryKey = Registry.CurrentUser.OpenSubKey("Software\\VALNEBEX Solutions\\ProjectExplorer\\1.0");
			// A per-user LicenseFile registry value replaces the default path under the common
			// application data folder. Any registry error is ignored, and the default is kept.
			if (registryKey != null && registryKey.GetValue("LicenseFile") != null)
			{
				result = (string)registryKey.GetValue("LicenseFile");
			}
		}
		catch
		{
		}
		return result;
	}

	internal static string[] BuildLicenseInfo(AuthenticatedLicense license, FloatingLicense floatingLicense)
	{
		// The slots hold the product variant, licensee, serial number and concurrent seat count.
		// The trial text and empty values remain whenever no usable license or authentication data
		// exists.
		string[] array = new string[4];
		array[0] = ResourceStrings.aor("LUI_UnregisteredTrial");
		array[1] = "";
		array[2] = "";
		array[3] = "0";
		string authenticationData;
		if (LicenseManager.UseFloatingLicense)
		{
			if (LicenseManager.ActiveFloatingLicense == null)
			{
				return array;
			}
			// The authentication data comes from the active lease in floating mode, or from the
			// current authenticated license otherwise.
			authenticationData = LicenseManager.ActiveFloatingLicense.AuthenticationData;
		}
		else
		{
			if (LicenseManager.CurrentAuthenticatedLicense == null || LicenseManager.CurrentAuthenticatedLicense.Status != AuthenticatedLicenseStatus.Valid)
			{
				return array;
			}
			authenticationData = LicenseManager.CurrentAuthenticatedLicense.AuthenticationData;
		}
		if (string.IsNullOrEmpty(authenticationData))
		{
			return array;
		}
		try
		{
			using (XmlTextReader xmlTextReader = new XmlTextReader(authenticationData, XmlNodeType.Element, null))
			{
				xmlTextReader.DtdProcessing = DtdProcessing.Prohibit;
				xmlTextReader.ReadStartElement("LicenseData");
				// The child elements under LicenseData may come in any order. An element with any
				// other name throws, and slots filled before that point keep their values.
				while (xmlTextReader.IsStartElement())
				{
					string name = xmlTextReader.Name;
					if (name == "ProductVariant")
					{
						if (LicenseManager.UseFloatingLicense)
						{
							// In floating mode the variant gets the server appended, for example
							// "Pro (srv:8080)".
							array[0] = string.Format("{0} ({1}:{2})", xmlTextReader.ReadElementString(), LicenseManager.licenseServerAddress, LicenseManager.licenseServerPort.ToString());
						}
						else
						{
							array[0] = xmlTextReader.ReadElementString();
						}
					}
					else if (name == "LicensedTo")
					{
						array[1] = xmlTextReader.ReadElementString();
					}
					else if (name == "SerialNumber")
					{
						array[2] = xmlTextReader.ReadElementString();
					}
					else if (name == "ConcurrentSeats")
					{
						array[3] = xmlTextReader.ReadElementString();
					}
					else
					{
						throw new XmlSyntaxException(string.Format(ResourceStrings.aor("LUI_XmlElement"), xmlTextReader.Name));
					}
				}
				xmlTextReader.ReadEndElement();
			}
		}
		catch (Exception ex)
		{
			// Parse errors only produce a message box, and the partly filled array is still
			// returned.
			string text = string.Format(ResourceStrings.aor("LUI_AuthenticationDataError"), ex.Message);
			MessageBox.Show(text, ResourceStrings.aor("LUI_InvalidAuthenticationData"));
		}
		return array;
	}

	internal static string GetProductVersionString()
	{
		string text = RentadorProjectExplorer.apk.ToString();
		string text2;
		try
		{
			Version version = AcadCoreApplication.Version;
			text2 = string.Format("{0}.{1}.{2}.{3}", new object[]
			{
				version.Major.ToString(),
				version.Minor.ToString(),
				version.Build.ToString(),
				version.Revision.ToString()
			});
		}
		catch
		{
			text2 = "0.0.0.0";
		}
		string text3 = Environment.OSVersion.VersionString.ToString();
		// The three parts are joined with "|" and no spaces, in the order: the value from
		// RentadorProjectExplorer.apk, the AutoCAD version, then the OS version string.
		return string.Concat(new string[]
		{
			text,
			"|",
			text2,
			"|",
			text3
		});
	}

	/// <summary>
	/// This holds the cached channel behind LicenseServer. It is null until first use and after
	/// each ResetServerClient.
	/// </summary>
	private static LicenseServerClient serverClient;

	/// <summary>
	/// This holds the current floating lease, or null if there is none. The heartbeat replaces it
	/// on each successful renewal.
	/// </summary>
	internal static FloatingLicense ActiveFloatingLicense;

	private static Timer heartbeatTimer;

	private static string licenseServerAddress;

	private static int licenseServerPort = 0;

	/// <summary>
	/// This is false in floating mode. Otherwise it takes the result of CheckLicenseExpiry, which
	/// is true only for a trial.
	/// </summary>
	internal static bool EvaluationAccepted;

	internal static int ConcurrentSeatLimit;

	internal static bool UseFloatingLicense;

	internal static AuthenticatedLicense CurrentAuthenticatedLicense;

	/// <summary>
	/// This is set once in the static constructor, from the registry override or the default
	/// location.
	/// </summary>
	private static string licenseFilePath;

	internal static AuthenticatedLicenseProvider LicenseProvider;
}
