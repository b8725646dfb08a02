using System;
using System.Globalization;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Resources;

namespace App.Licensing
{
    /// <summary>
    /// Asks the licence server about a hardware id and key. Only a successful, valid and active
    /// reply whose signature verifies with the program's public key gives a valid result.
    /// </summary>
    internal static class LicenseChecker2
    {
        private static readonly HttpClient Client = new HttpClient
        {
            Timeout = TimeSpan.FromSeconds(15.0)
        };

        /// <summary>
        /// Never throws: an unreachable server or an unreadable reply gives a result that is not
        /// valid, with the failure as its reason.
        /// </summary>
        public static async Task<LicenseResult> CheckAsync(string email, string licenseKey)
        {
            try
            {
                string json = JsonConvert.SerializeObject(new
                {
                    hwid = email,
                    key = licenseKey
                });
                using StringContent content = new StringContent(json, Encoding.UTF8, ResourceStrings.GetString1065());
                using HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, ResourceStrings.LicenseEndpoint());
                request.Headers.Add(AppConstants.HwidHeaderName, email);
                request.Content = content;
                // A refusal may come with an error status; its body is read all the same.
                using HttpResponseMessage response = await Client.SendAsync(request);
                LicenseResponse reply = JsonConvert.DeserializeObject<LicenseResponse>(await response.Content.ReadAsStringAsync());
                if (reply == null)
                {
                    return new LicenseResult { ErrorReason = ResourceStrings.GetLicenseErrorMessage() };
                }

                return ToResult(reply);
            }
            catch (Exception exception)
            {
                return new LicenseResult { ErrorReason = exception.Message };
            }
        }

        private static LicenseResult ToResult(LicenseResponse reply)
        {
            if (!reply.Success || !reply.Valido || reply.Active != 1 || !VerifyReply(reply.Signature))
            {
                return new LicenseResult
                {
                    ErrorReason = reply.Error,
                    Status = reply.Status
                };
            }

            LicenseResult result = new LicenseResult
            {
                Valido = true,
                Status = reply.Status,
                DiasRestantes = reply.DiasRestantes,
                Config = reply.Config
            };
            if (DateTime.TryParse(reply.Vencimento, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime vencimento))
            {
                result.Vencimento = vencimento;
            }

            string secure = reply.Secure == null
                ? string.Empty
                : ConfigDecryptor.DecryptPayload(reply.Secure.Data, ResourceStrings.SecureConfigKey(), reply.Secure.Iv);
            if (!string.IsNullOrEmpty(secure))
            {
                result.Secure = JsonConvert.DeserializeObject<ServerSettings>(secure);
            }

            return result;
        }

        /// <summary>
        /// The signature is over the UTF-8 bytes of the signed payload text, with the same hash as
        /// the premium file's signature.
        /// </summary>
        private static bool VerifyReply(ResponseSignature signature)
        {
            if (signature == null || string.IsNullOrWhiteSpace(signature.Payload) || string.IsNullOrWhiteSpace(signature.Value))
            {
                return false;
            }

            try
            {
                using (RSACryptoServiceProvider rsa = PublicKeyParser.FromPem(Base64TextJoiner.GetDefaultText()))
                {
                    return rsa.VerifyData(Encoding.UTF8.GetBytes(signature.Payload), CryptoConfig.MapNameToOID(ResourceStrings.GetString977()), Convert.FromBase64String(signature.Value));
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
