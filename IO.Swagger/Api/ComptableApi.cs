/*
 * Fetches one accountant by login through Configuration.Default.Appeler, percent-encoding the
 * login into the path; a non-2xx answer throws WebException.
 */
using System;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Les comptables du serveur d'API.
    /// </summary>
    public class ComptableApi
    {
        public Comptable GetByLoginComptable(string login)
        {
            return Configuration.Default.Appeler<Comptable>("GET", "comptables/login/" + Uri.EscapeDataString(login));
        }
    }
}
