/*
 * Carries one player's fields, each mapped to its lowercase JSON name by JsonProperty for both
 * sending and receiving. Every property is nullable, and since requests omit nulls, a property
 * left null is simply not sent; on update the server then keeps its stored value for that field.
 */
using System;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// Un joueur (client) ; Archive vaut "0" ou "1".
    /// </summary>
    public class Joueurs
    {
        /// <summary>
        /// Id is not a parameter: it stays null on objects built here and is filled only by
        /// deserializing a server reply, such as the one PostJoueursCollection returns.
        /// </summary>
        public Joueurs(string nom = null, string prenom = null, string pseudo = null, string mdp = null, string adresse = null, string villeh = null, string portable = null, string mail = null, string avatar = null, DateTime? datenaissance = null, decimal? solde = null, string archive = null)
        {
            Nom = nom;
            Prenom = prenom;
            Pseudo = pseudo;
            Mdp = mdp;
            Adresse = adresse;
            Villeh = villeh;
            Portable = portable;
            Mail = mail;
            Avatar = avatar;
            Datenaissance = datenaissance;
            Solde = solde;
            Archive = archive;
        }

        [JsonProperty("id")]
        public int? Id { get; set; }

        [JsonProperty("nom")]
        public string Nom { get; set; }

        [JsonProperty("prenom")]
        public string Prenom { get; set; }

        [JsonProperty("pseudo")]
        public string Pseudo { get; set; }

        [JsonProperty("mdp")]
        public string Mdp { get; set; }

        [JsonProperty("adresse")]
        public string Adresse { get; set; }

        [JsonProperty("villeh")]
        public string Villeh { get; set; }

        [JsonProperty("portable")]
        public string Portable { get; set; }

        [JsonProperty("mail")]
        public string Mail { get; set; }

        [JsonProperty("avatar")]
        public string Avatar { get; set; }

        [JsonProperty("datenaissance")]
        public DateTime? Datenaissance { get; set; }

        /// <summary>
        /// Decimal keeps amounts exact, so 10 + 25 gives exactly 35.
        /// </summary>
        [JsonProperty("solde")]
        public decimal? Solde { get; set; }

        [JsonProperty("archive")]
        public string Archive { get; set; }
    }
}
