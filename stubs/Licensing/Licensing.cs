// Stand-in of the licensing library (Infralution.Licensing), written from the project's calls; not the
// real library. It always refuses: it holds no licence, validates no key and makes none.
using System;

namespace Infralution.Licensing
{
    public enum AuthenticatedLicenseStatus
    {
        None,
        Valid
    }

    /// <summary>A licence as the provider hands it out. The stand-in never creates one.</summary>
    public class AuthenticatedLicense
    {
        AuthenticatedLicense() { }
        public AuthenticatedLicenseStatus Status { get; }
        public DateTime? ExpiryDate { get; }
        public string AuthenticationData { get; }
    }

    public class EncryptedLicense
    {
        EncryptedLicense() { }
        public string ProductInfo { get; }
    }

    public class EncryptedLicenseProvider
    {
        /// <summary>No key is valid: always null.</summary>
        public EncryptedLicense ValidateLicenseKey(string licenseKey) => null;
    }

    public class AuthenticatedLicenseProvider
    {
        public AuthenticatedLicenseProvider(string licenseParameters, string licenseFile) { }

        /// <summary>No licence is installed: always null, whatever the licence file holds.</summary>
        public AuthenticatedLicense GetLicense() => null;

        public EncryptedLicenseProvider GetEncryptedLicenseProvider() => new EncryptedLicenseProvider();
    }

    /// <summary>Keeps the trial's use; in the stand-in the evaluation has always ended.</summary>
    public abstract class EvaluationMonitor
    {
    }

    public class RegistryEvaluationMonitor : EvaluationMonitor
    {
        public RegistryEvaluationMonitor(string password) { }
    }
}
