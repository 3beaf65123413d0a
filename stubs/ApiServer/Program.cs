// Serveur de remplacement (stand-in) du serveur d'API du programme, que l'on ne peut pas avoir ici.
// Il tient en mémoire les comptables, joueurs et opérations, partant de seed.json, sert les routes
// de ../shared/API.md et garde tels quels les champs JSON reçus. Il ne vérifie aucune authentification.
using System.Text.Json.Nodes;

var app = WebApplication.CreateBuilder(args).Build();
if (app.Configuration["urls"] == null)
{
    app.Urls.Add("http://localhost:8080");
}

var donnees = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "seed.json")))!;
var comptables = donnees["comptables"]!.AsArray();
var joueurs = donnees["joueurs"]!.AsArray();
var operations = donnees["operations"]!.AsArray();
var verrou = new object();

JsonNode? Trouver(JsonArray liste, string champ, string valeur)
{
    return liste.FirstOrDefault(o => o![champ]?.ToString() == valeur);
}

// Répond le JSON de ce que donne la lecture, ou 404 s'il n'y a rien.
IResult Repondre(Func<JsonNode?> lecture, int statut = 200)
{
    lock (verrou)
    {
        JsonNode? trouve = lecture();
        return trouve == null ? Results.NotFound() : Results.Text(trouve.ToJsonString(), "application/json", null, statut);
    }
}

// Range l'objet reçu avec un nouvel id.
IResult Ajouter(JsonArray liste, JsonObject corps)
{
    return Repondre(() =>
    {
        corps["id"] = liste.Select(o => (int)o!["id"]!).DefaultIfEmpty(0).Max() + 1;
        liste.Add(corps);
        return corps;
    }, 201);
}

app.MapGet("/comptables/login/{login}", (string login) => Repondre(() => Trouver(comptables, "login", login)));

app.MapGet("/joueurs", () => Repondre(() => joueurs));
app.MapGet("/joueurs/{id}", (string id) => Repondre(() => Trouver(joueurs, "id", id)));
app.MapGet("/joueurs/nom/{nom}", (string nom) => Repondre(() => Trouver(joueurs, "nom", nom)));
app.MapPost("/joueurs", (JsonObject corps) => Ajouter(joueurs, corps));
// Ne change que les champs présents dans le corps : les autres gardent leur valeur.
app.MapPut("/joueurs/{id}", (string id, JsonObject corps) => Repondre(() =>
{
    JsonNode? joueur = Trouver(joueurs, "id", id);
    if (joueur != null)
    {
        foreach (var (champ, valeur) in corps)
        {
            joueur[champ] = valeur?.DeepClone();
        }
    }
    return joueur;
}));

app.MapGet("/operations", () => Repondre(() => operations));
app.MapPost("/operations", (JsonObject corps) => Ajouter(operations, corps));

app.Run();
