/*
 * Exercises each workflow against one server started by ServeurFixture, which xUnit shares across
 * all tests of the class, so data written by one test remains visible to the others. Helpers
 * create players through POST and look them up in the full list, and unique names keep those
 * lookups unambiguous. Failed server answers are checked as WebException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using IO.Swagger.Api;
using IO.Swagger.Model;
using Xunit;

namespace AppComptable.Tests
{
    /// <summary>
    /// Un test par travail du programme, par les appels que ses fenêtres enchaînent.
    /// Chaque test a ses propres noms de joueurs.
    /// </summary>
    public class TravauxTests : IClassFixture<ServeurFixture>
    {
        private readonly JoueursApi apiInstance = new JoueursApi();
        private readonly OperationApi opeInstance = new OperationApi();

        /// <summary>
        /// Returns the server's copy, which carries the assigned Id that the local object lacks.
        /// </summary>
        private Joueurs Creer(string nom, decimal solde)
        {
            Joueurs client = new Joueurs(nom, "Jeanne", "jj" + nom, "secret", "3 rue des Lilas", "Lyon", "0601020304", "jj@example.org", "", new DateTime(1990, 5, 12), solde, "0");
            return apiInstance.PostJoueursCollection(client);
        }

        private Joueurs DansLaListe(string nom)
        {
            // Single throws when no player or more than one player has this name, so a name reused
            // by another test would break it.
            return apiInstance.GetJoueursCollection().Single(j => j.Nom == nom);
        }

        [Fact]
        public void Se_connecter_donne_le_mdp_et_un_login_inconnu_leve()
        {
            ComptableApi comptInstance = new ComptableApi();

            Comptable comptableM = comptInstance.GetByLoginComptable("comptable");
            Assert.Equal("compta", comptableM.Mdp);
            // l'id du comptable connecté, à qui Ajout_des_credits attribue les opérations
            Assert.Equal(3, comptableM.Id);
            // An unknown login gets a 404, which WebClient raises as a WebException.
            Assert.Throws<WebException>(() => comptInstance.GetByLoginComptable("inconnu"));
        }

        [Fact]
        public void Creer_lister_afficher_et_rechercher_un_client()
        {
            Joueurs cree = Creer("Du Pré", 15.5m);

            Assert.Equal("0", DansLaListe("Du Pré").Archive);
            // The name contains a space and an accent, which exercises the percent-encoding in
            // GetByNom.
            Joueurs jou = apiInstance.GetByNom("Du Pré");
            Assert.Equal(cree.Id, jou.Id);
            Assert.Equal("Lyon", jou.Villeh);
            Assert.Equal(new DateTime(1990, 5, 12), jou.Datenaissance);
            Assert.Equal(15.5m, jou.Solde);
        }

        [Fact]
        public void Modifier_change_les_champs_et_garde_solde_et_archive()
        {
            string id = Creer("Lefebvre", 20m).Id.ToString();

            // Solde and archive are left null, so they are not serialized and the server keeps 20
            // and "0", as asserted below.
            Joueurs joueurM = new Joueurs("Lefebvre", "Paul", "pl", "neuf", "8 quai Est", "Nantes", "0700000000", "pl@example.org", "image.png", new DateTime(1985, 1, 2));
            apiInstance.PutJoueursItem(id, joueurM);

            Joueurs jou = apiInstance.GetByNom("Lefebvre");
            Assert.Equal("Paul", jou.Prenom);
            Assert.Equal("Nantes", jou.Villeh);
            Assert.Equal(new DateTime(1985, 1, 2), jou.Datenaissance);
            Assert.Equal(20m, jou.Solde);
            Assert.Equal("0", jou.Archive);
        }

        [Fact]
        public void Archiver_puis_enlever_de_l_archive()
        {
            Joueurs jou = Creer("Garnier", 5m);
            string id = jou.Id.ToString();

            jou.Archive = "1";
            apiInstance.PutJoueursItem(id, jou);
            Assert.Equal("1", DansLaListe("Garnier").Archive);

            jou.Archive = "0";
            apiInstance.PutJoueursItem(id, jou);
            Assert.Equal("0", DansLaListe("Garnier").Archive);
        }

        [Fact]
        public void Ajouter_des_credits_met_a_jour_le_solde_et_l_historique()
        {
            string id = Creer("Moreau", 10m).Id.ToString();

            Joueurs res = apiInstance.GetJoueursItem(id);
            // Rebuilds the player with Solde 10 + 25 = 35 and a null Archive, which is omitted so
            // the stored "0" stays.
            Joueurs joueurM = new Joueurs(res.Nom, res.Prenom, res.Pseudo, res.Mdp, res.Adresse, res.Villeh, res.Portable, res.Mail, res.Avatar, Convert.ToDateTime(res.Datenaissance), res.Solde + 25m, null);
            res = apiInstance.PutJoueursItem(id, joueurM);
            Assert.Equal(35m, res.Solde);
            Assert.Equal("0", res.Archive);

            string dat = DateTime.Today.ToString("yyyy-MM-dd");
            // "/comptables/3" matches the id that the login test expects for the connected
            // accountant.
            opeInstance.PostOperationCollection(new Operation(dat, 25m, "crédit", "/comptables/3", "/joueurs/" + res.Id));

            // Filtering by this player's path isolates the operation posted here from the others
            // on the shared server.
            Operation o = opeInstance.GetOperationCollection().Single(op => op.Idjoueurs == "/joueurs/" + id);
            Assert.Equal(25m, o.Somme);
            Assert.Equal("crédit", o.Type);
            Assert.Equal(dat, o.Date);
        }

        [Fact]
        public void Un_id_inconnu_leve_et_n_est_pas_cree()
        {
            // A PUT on an id the server lacks returns 404; the next check shows the call created
            // nothing either.
            Assert.Throws<WebException>(() => apiInstance.PutJoueursItem("999999", new Joueurs("Fantome")));
            Assert.DoesNotContain(apiInstance.GetJoueursCollection(), j => j.Nom == "Fantome");
        }
    }
}
