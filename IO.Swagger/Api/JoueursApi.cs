/*
 * Wraps the player routes as one-line calls to Configuration.Default.Appeler, which builds the URL
 * from BasePath, sends JSON and deserializes the reply into the return type. Ids and names are
 * percent-encoded, so "Du Pré" becomes "Du%20Pr%C3%A9". Reads send no body, while create and
 * update serialize the passed Joueurs without its null properties.
 */
using System;
using System.Collections.Generic;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Les joueurs (clients) du serveur d'API.
    /// </summary>
    public class JoueursApi
    {
        public List<Joueurs> GetJoueursCollection()
        {
            return Configuration.Default.Appeler<List<Joueurs>>("GET", "joueurs");
        }

        public Joueurs GetJoueursItem(string id)
        {
            return Configuration.Default.Appeler<Joueurs>("GET", "joueurs/" + Uri.EscapeDataString(id));
        }

        public Joueurs GetByNom(string nom)
        {
            return Configuration.Default.Appeler<Joueurs>("GET", "joueurs/nom/" + Uri.EscapeDataString(nom));
        }

        public Joueurs PostJoueursCollection(Joueurs joueurs)
        {
            return Configuration.Default.Appeler<Joueurs>("POST", "joueurs", joueurs);
        }

        public Joueurs PutJoueursItem(string id, Joueurs joueurs)
        {
            return Configuration.Default.Appeler<Joueurs>("PUT", "joueurs/" + Uri.EscapeDataString(id), joueurs);
        }
    }
}
