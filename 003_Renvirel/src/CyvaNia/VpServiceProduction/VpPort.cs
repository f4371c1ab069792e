//------------------------------------------------------------------------------
// The service reference of the production web service (VpPort): its contract and its client.
// The endpoint (name VpPortProduction) is in the program's configuration file.
//------------------------------------------------------------------------------
using System;
using System.ServiceModel;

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
        public VpPortClient() : base("VpPortProduction") { }

        public VpPortClient(string endpointConfigurationName) : base(endpointConfigurationName) { }

        public string doPreAuthOp(string userId, string password, string applicationId)
        {
            return Channel.doPreAuthOp(userId, password, applicationId);
        }

        public string doAuthOp(out string error_code, out string balance, out string queue, out string require_key, out string key, out string pricelist, out string version, string userId, string localKey, string applicationId)
        {
            return Channel.doAuthOp(out error_code, out balance, out queue, out require_key, out key, out pricelist, out version, userId, localKey, applicationId);
        }

        public string doCheckOp(out string error_code, string client, string ident, string application_id, string pdf_file, string xml_file, string pdf_checksum, string xml_checksum)
        {
            return Channel.doCheckOp(out error_code, client, ident, application_id, pdf_file, xml_file, pdf_checksum, xml_checksum);
        }

        public DateTime getValidDateTime()
        {
            return Channel.getValidDateTime();
        }
    }
}
