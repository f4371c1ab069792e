using System;
using System.Collections.Generic;

namespace Renvirel.Net
{
	/// <summary>
	/// Wraps the webservice client, with Renvirel specifical
	/// </summary>
	abstract class WebServiceClient
	{
		/// <summary>
		/// PreAuthentication of the user.
		/// </summary>
		/// <param name="userId">User id.</param>
		/// <param name="password">Original password.</param>
		/// <param name="appliationId">Client application id.</param>
		/// <returns>Base key.</returns>
		public abstract string PreAuthetication(string userId, string password, string appliationId);
		/// <summary>
		/// Authentication of the user.
		/// </summary>
		/// <param name="userId">User id.</param>
		/// <param name="localKey">Hided original key.</param>
		/// <param name="appliationId">Client application id.</param>
		/// <returns>The authentication data in dictionary.</returns>
		public abstract Dictionary<string, string> Authentication(string userId, string localKey, string appliationId);
		/// <summary>
		/// Queues the document and polling xml on the server.
		/// </summary>
		public abstract Dictionary<string, string> Check(
			string client,
			string ident,
			string application_id,
			string pdf_file,
			string xml_file,
			string pdf_checksum,
			string xml_xhecksum);
		/// <summary>
		/// Returns the current server time.
		/// </summary>
		/// <returns></returns>
		public abstract DateTime GetValidDateTime();
	}

	/// <summary>
	/// The webservice client for the production version.
	/// </summary>
	class WebServiceClientProduction : WebServiceClient
	{
		/// <summary>
		/// One WCF client per wrapper instance, bound to the production endpoint.
		/// </summary>
		private CyvaNia.VpServiceProduction.VpPortClient vpc = new CyvaNia.VpServiceProduction.VpPortClient();

		/// <summary>
		/// PreAuthentication of the user.
		/// </summary>
		/// <param name="userId">User id.</param>
		/// <param name="password">Original password.</param>
		/// <param name="appliationId">Client application id.</param>
		/// <returns>Base key.</returns>
		public override string PreAuthetication(string userId, string password, string appliationId)
		{
			string userKey;
			try
			{
				// Connection errors are mapped to NoInternetConnection and negotiation errors to
				// the dedicated exception; any other error is wrapped as an authentication error.
				userKey = vpc.doPreAuthOp(
					userId,
					password,
					appliationId
					);
			}
			catch (System.ServiceModel.EndpointNotFoundException ex)
			{
				throw new NoInternetConnection("No internet connection.", ex);
			}
			catch (System.Net.Sockets.SocketException ex)
			{
				throw new NoInternetConnection("No internet connection.", ex);
			}
			catch (System.ServiceModel.Security.SecurityNegotiationException ex)
			{
				throw new Net.WebServiceSecurityNegotationException(ex);
			}
			catch (Exception ex)
			{
				// This catch-all exists only in the production client; the testing client lets
				// other errors through unchanged.
				throw new RenvirelException("Authentication error", ex);
			}
			return userKey;
		}

		/// <summary>
		/// Authentication of the user.
		/// </summary>
		/// <param name="userId">User id.</param>
		/// <param name="localKey">Hided original key.</param>
		/// <param name="appliationId">Client application id.</param>
		/// <returns>The authentication data in dictionary.</returns>
		public override Dictionary<string, string> Authentication(string userId, string localKey, string appliationId)
		{
			Dictionary<string, string> returnVal = new Dictionary<string, string>();
			// The out values are filled by the service call before they are added to the
			// dictionary.
			string error_code, balance, queue, require_key, key, pricelist, version;
			string error;
			try
			{
				error = vpc.doAuthOp(
					out error_code,
					out balance,
					out queue,
					out require_key,
					out key,
					out pricelist,
					out version,
					userId,
					localKey,
					appliationId
					);
			}
			catch (System.ServiceModel.EndpointNotFoundException ex)
			{
				throw new NoInternetConnection("No internet connection.", ex);
			}
			catch (System.Net.Sockets.SocketException ex)
			{
				throw new NoInternetConnection("No internet connection.", ex);
			}
			catch (System.ServiceModel.Security.SecurityNegotiationException ex)
			{
				throw new WebServiceSecurityNegotationException(ex);
			}
			catch (Exception ex)
			{
				// Wrapped as in pre-authentication, so the authentication form reports it.
				throw new RenvirelException("Authentication error", ex);
			}
			// The dictionary keys are fixed strings that callers read by name.
			returnVal.Add("error", error);
			returnVal.Add("error_code", error_code);
			returnVal.Add("balance", balance); //the client balance in HUF
			returnVal.Add("queue", queue); //the RenviRel output waiting in queue
			returnVal.Add("require_key", require_key);//require renew key or not
			returnVal.Add("key", key); //returned key
			returnVal.Add("pricelist", pricelist); //encoded pricelist
			returnVal.Add("version", version); //latest version number
			return returnVal;
		}

		/// <summary>
		/// Queues the document and polling xml on the server.
		/// </summary>
		public override Dictionary<string, string> Check(
			string client,
			string ident,
			string application_id,
			string pdf_file,
			string xml_file,
			string pdf_checksum,
			string xml_xhecksum)
		{
			string error_code;
			// No exception mapping here: WCF faults and connection errors reach the caller
			// unchanged.
			string error = vpc.doCheckOp(
				out error_code,
				client,
				ident,
				application_id,
				pdf_file,
				xml_file,
				pdf_checksum,
				xml_xhecksum
				);
			return new Dictionary<string, string>()
			{
				{"error", error},
				{"error_code", error_code}
			};
		}

		/// <summary>
		/// Returns the current server time.
		/// </summary>
		/// <returns></returns>
		public override DateTime GetValidDateTime()
		{
			// Not wrapped, so connection errors propagate as raw WCF exceptions.
			return vpc.getValidDateTime();
		}
	}

	/// <summary>
	/// The webservice client for the testing version.
	/// </summary>
	class WebServiceClientTesting : WebServiceClient
	{
		/// <summary>
		/// The same contract as production, bound to the testing endpoint.
		/// </summary>
		private CyvaNia.VpServiceTesting.VpPortClient vpc = new CyvaNia.VpServiceTesting.VpPortClient();

		/// <summary>
		/// PreAuthentication of the user.
		/// </summary>
		/// <param name="userId">User id.</param>
		/// <param name="password">Original password.</param>
		/// <param name="appliationId">Client application id.</param>
		/// <returns>Base key.</returns>
		public override string PreAuthetication(string userId, string password, string appliationId)
		{
			string userKey;
			try
			{
				// Unlike production, errors other than the three mapped ones are not wrapped.
				userKey=vpc.doPreAuthOp(
					userId,
					password,
					appliationId
					);
			}
			catch (System.ServiceModel.EndpointNotFoundException ex)
			{
				throw new NoInternetConnection("No internet connection.", ex);
			}
			catch (System.Net.Sockets.SocketException ex)
			{
				throw new NoInternetConnection("No internet connection.", ex);
			}
			catch (System.ServiceModel.Security.SecurityNegotiationException ex)
			{
				throw new Net.WebServiceSecurityNegotationException(ex);
			}
			return userKey;
		}

		/// <summary>
		/// Authentication of the user.
		/// </summary>
		/// <param name="userId">User id.</param>
		/// <param name="localKey">Hided original key.</param>
		/// <param name="appliationId">Client application id.</param>
		/// <returns>The authentication data in dictionary.</returns>
		public override Dictionary<string, string> Authentication(string userId, string localKey, string appliationId)
		{
			Dictionary<string, string> returnVal = new Dictionary<string, string>();
			string error_code, balance, queue, require_key, key, pricelist, version;
			string error;
			try
			{
				// Exception mapping matches the production client.
				error = vpc.doAuthOp(
					out error_code,
					out balance,
					out queue,
					out require_key,
					out key,
					out pricelist,
					out version,
					userId,
					localKey,
					appliationId
					);
			}
			catch (System.ServiceModel.EndpointNotFoundException ex)
			{
				throw new NoInternetConnection("No internet connection.", ex);
			}
			catch (System.Net.Sockets.SocketException ex)
			{
				throw new NoInternetConnection("No internet connection.", ex);
			}
			catch (System.ServiceModel.Security.SecurityNegotiationException ex)
			{
				throw new WebServiceSecurityNegotationException(ex);
			}
			returnVal.Add("error", error);
			returnVal.Add("error_code", error_code);
			returnVal.Add("balance", balance); //the client balance in HUF
			returnVal.Add("queue", queue); //the RenviRel output waiting in queue
			returnVal.Add("require_key", require_key);//require renew key or not
			returnVal.Add("key", key); //returned key
			returnVal.Add("pricelist", pricelist); //encoded pricelist
			returnVal.Add("version", version); //latest version number
			return returnVal;
		}

		/// <summary>
		/// Queues the document and polling xml on the server.
		/// </summary>
		public override Dictionary<string, string> Check(
			string client,
			string ident,
			string application_id,
			string pdf_file,
			string xml_file,
			string pdf_checksum,
			string xml_xhecksum)
		{
			string error_code;
			// Errors are not wrapped.
			string error = vpc.doCheckOp(
				out error_code,
				client,
				ident,
				application_id,
				pdf_file,
				xml_file,
				pdf_checksum,
				xml_xhecksum
				);
			return new Dictionary<string, string>()
			{
				{"error", error},
				{"error_code", error_code}
			};
		}

		/// <summary>
		/// Returns the current server time.
		/// </summary>
		/// <returns></returns>
		public override DateTime GetValidDateTime()
		{
			// Errors propagate unwrapped.
			return vpc.getValidDateTime();
		}
	}
}
