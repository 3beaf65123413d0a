using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// Un comptable ; le programme en lit le mot de passe et l'id (à qui sont attribuées les opérations).
    /// </summary>
    public class Comptable
    {
        [JsonProperty("id")]
        public int? Id { get; set; }

        [JsonProperty("mdp")]
        public string Mdp { get; set; }
    }
}
