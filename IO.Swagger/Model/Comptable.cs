using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// Un comptable ; le programme n'en lit que le mot de passe.
    /// </summary>
    public class Comptable
    {
        [JsonProperty("mdp")]
        public string Mdp { get; set; }
    }
}
