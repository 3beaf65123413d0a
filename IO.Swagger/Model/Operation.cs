/*
 * Carries one balance operation as sent to and read from the operations route. Date is kept as a
 * plain string, so no date conversion happens, and the callers shown format it "yyyy-MM-dd". Every
 * constructor argument is optional and nullable, so omitted ones are not serialized.
 */
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// Une opération sur le solde d'un joueur ; Idcomptable et Idjoueurs sont des IRI ("/comptables/N", "/joueurs/N").
    /// </summary>
    public class Operation
    {
        public Operation(string date = null, decimal? somme = null, string type = null, string idcomptable = null, string idjoueurs = null)
        {
            Date = date;
            Somme = somme;
            Type = type;
            Idcomptable = idcomptable;
            Idjoueurs = idjoueurs;
        }

        [JsonProperty("date")]
        public string Date { get; set; }

        [JsonProperty("somme")]
        public decimal? Somme { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("idcomptable")]
        public string Idcomptable { get; set; }

        [JsonProperty("idjoueurs")]
        public string Idjoueurs { get; set; }
    }
}
