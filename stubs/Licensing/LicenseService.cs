// Stand-in of the licence server's client (the service reference ObreRel.C3D.ProjectExplorer.LicenseService),
// written from the project's calls; not the real server. It calls no address and always faults: the
// server has no licence to give.
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace ObreRel.C3D.ProjectExplorer.LicenseService
{
    public class LicenseLimitFault
    {
        public int Limit { get; set; }
    }

    public class FloatingLicense
    {
        FloatingLicense() { }
        public string Key { get; }
        public string Client { get; }
        public string AuthenticationData { get; }
    }

    public class LicenseServerClient
    {
        public LicenseServerClient(Binding binding, EndpointAddress remoteAddress) { }

        public FloatingLicense GetLicense(string machineName, int timeoutSeconds) => throw NoLicense();

        public void ReleaseLicense(string client) => throw NoLicense();

        public void Abort() { }

        static FaultException<LicenseLimitFault> NoLicense()
            => new FaultException<LicenseLimitFault>(new LicenseLimitFault { Limit = 0 });
    }
}
