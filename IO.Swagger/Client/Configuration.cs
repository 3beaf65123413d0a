/*
 * Holds one shared client setup, Default, whose BasePath and credentials are read on every call to
 * Appeler, so setting them once redirects every Api class. Appeler opens a fresh WebClient per
 * request, adds JSON and optional Basic headers, sends the body if there is one, and deserializes
 * the reply text into T.
 */
using System;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace IO.Swagger.Client
{
    /// <summary>
    /// Adresse du serveur d'API et identifiants, lus à chaque appel.
    /// </summary>
    public class Configuration
    {
        public static Configuration Default { get; } = new Configuration();

        public string Username { get; set; }
        public string Password { get; set; }
        public string BasePath { get; set; }

        /// <summary>
        /// Null properties are dropped from request bodies, so a partial object sends only the
        /// fields it sets.
        /// </summary>
        private static readonly JsonSerializerSettings reglages = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore
        };

        /// <summary>
        /// Envoie une requête JSON à BasePath + chemin ; une réponse qui n'est pas 2xx lève une WebException.
        /// </summary>
        internal T Appeler<T>(string methode, string chemin, object corps = null)
        {
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                client.Headers[HttpRequestHeader.Accept] = "application/json";
                if (!string.IsNullOrEmpty(Username))
                {
                    // Basic scheme: Base64 of the UTF-8 text "user:password", added only when
                    // Username is non-empty.
                    string identifiants = Convert.ToBase64String(Encoding.UTF8.GetBytes(Username + ":" + Password));
                    client.Headers[HttpRequestHeader.Authorization] = "Basic " + identifiants;
                }
                Uri adresse = new Uri(BasePath.TrimEnd('/') + "/" + chemin);
                string reponse;
                if (corps == null)
                {
                    // Without a body, DownloadString issues a GET whatever methode says; methode
                    // matters only on the upload branch.
                    reponse = client.DownloadString(adresse);
                }
                else
                {
                    client.Headers[HttpRequestHeader.ContentType] = "application/json";
                    reponse = client.UploadString(adresse, methode, JsonConvert.SerializeObject(corps, reglages));
                }
                return JsonConvert.DeserializeObject<T>(reponse);
            }
        }
    }
}
