//------------------------------------------------------------------------------
// The service reference of the production web service (VpPort): its contract and its client.
// The endpoint (name VpPortProduction) is in the program's configuration file.
//------------------------------------------------------------------------------
using System;
using System.ServiceModel;
using System.Threading;

namespace CyvaNia.VpServiceProduction
{
    [ServiceContract(Namespace = "urn:VpService", ConfigurationName = "VpServiceProduction.VpPort")]
    public interface VpPort
    {
        [OperationContract(Action = "urn:VpService#doPreAuthOp", ReplyAction = "*")]
        string doPreAuthOp(string userId, string password, string applicationId);

        [OperationContract(Action = "urn:VpService#doAuthOp", ReplyAction = "*")]
        string doAuthOp(out string error_code, out string balance, out string queue, out string require_key, out string key, out string pricelist, out string version, string userId, string localKey, string applicationId);

        [OperationContract(Action = "urn:VpService#doCheckOp", ReplyAction = "*")]
        string doCheckOp(out string error_code, string client, string ident, string application_id, string pdf_file, string xml_file, string pdf_checksum, string xml_checksum);

        [OperationContract(Action = "urn:VpService#getValidDateTime", ReplyAction = "*")]
        DateTime getValidDateTime();
    }

    public class VpPortClient : ClientBase<VpPort>, VpPort
    {
        /// <summary>
        /// Mono's WCF client continues a request on the calling thread's synchronization context:
        /// called from a window's thread, which itself waits for the answer, a call now and then
        /// stalls until the send timeout. So each call runs without the context, which is then
        /// given back.
        /// </summary>
        private sealed class WithoutSynchronizationContext : IDisposable
        {
            private readonly SynchronizationContext context = SynchronizationContext.Current;

            public WithoutSynchronizationContext()
            {
                SynchronizationContext.SetSynchronizationContext(null);
            }

            public void Dispose()
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }

        public VpPortClient() : base("VpPortProduction") { }

        public VpPortClient(string endpointConfigurationName) : base(endpointConfigurationName) { }

        public string doPreAuthOp(string userId, string password, string applicationId)
        {
            using (new WithoutSynchronizationContext())
                return Channel.doPreAuthOp(userId, password, applicationId);
        }

        public string doAuthOp(out string error_code, out string balance, out string queue, out string require_key, out string key, out string pricelist, out string version, string userId, string localKey, string applicationId)
        {
            using (new WithoutSynchronizationContext())
                return Channel.doAuthOp(out error_code, out balance, out queue, out require_key, out key, out pricelist, out version, userId, localKey, applicationId);
        }

        public string doCheckOp(out string error_code, string client, string ident, string application_id, string pdf_file, string xml_file, string pdf_checksum, string xml_checksum)
        {
            using (new WithoutSynchronizationContext())
                return Channel.doCheckOp(out error_code, client, ident, application_id, pdf_file, xml_file, pdf_checksum, xml_checksum);
        }

        public DateTime getValidDateTime()
        {
            using (new WithoutSynchronizationContext())
                return Channel.getValidDateTime();
        }
    }
}
