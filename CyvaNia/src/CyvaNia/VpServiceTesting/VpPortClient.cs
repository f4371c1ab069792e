//------------------------------------------------------------------------------
// The service reference of the testing web service: the same contract as production (VpPort),
// with its own endpoint (name VpPortTesting) in the program's configuration file.
//------------------------------------------------------------------------------
namespace CyvaNia.VpServiceTesting
{
    public class VpPortClient : VpServiceProduction.VpPortClient
    {
        public VpPortClient() : base("VpPortTesting") { }
    }
}
