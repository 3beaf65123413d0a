/*
 * Credits a player's balance from a dialog. The typed amount is validated, the player is fetched
 * from the API, and the record is written back with the server balance plus the amount. A credit
 * operation is then posted for the accountant stored at login. The three calls are nested so that
 * each failure is reported by its own catch. A failed operation post triggers a second PUT meant
 * to restore the previous balance. The dialog closes after any attempt except an unparsable
 * amount.
 */
using IO.Swagger.Api;
using IO.Swagger.Client;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using IO.Swagger.Model;
using System.Diagnostics;

namespace AppComptable
{
    public partial class Ajout_des_credits : Window
    {
        /// <summary>
        /// Client for player records, created only after the shared Configuration.Default values
        /// are set in the constructor.
        /// </summary>
        private JoueursApi apiInstance;
        private bool modif;

        private String id;
        /// <summary>
        /// Player identifier used by the GET and both PUT calls in btn_valider_Click, so it must be
        /// assigned before that handler runs.
        /// </summary>
        public String Id
        {
            get { return id; }
            set { id = value; }
        }

        private OperationApi opeInstance=new OperationApi();
        private ComptableApi comptInstance = new ComptableApi();

        public Ajout_des_credits()
        {
            Configuration.Default.Username = "api_user";
            Configuration.Default.Password = "<password>";
            Configuration.Default.BasePath = System.Configuration.ConfigurationManager.AppSettings["BasePath"];
            apiInstance = new JoueursApi();

            InitializeComponent();            
        }


        private void btn_valider_Click(object sender, RoutedEventArgs e)
        {
            Joueurs res = new Joueurs();

            decimal solde;
            
            // Balance currently shown in the dialog; it feeds only the label update below, not the
            // value sent to the server.
            decimal ancienSolde = Convert.ToDecimal(lbl_nbrSolde.Content);
            decimal creditmont;
            // TryParse follows the current culture; an invalid amount shows an error and returns
            // early, leaving the dialog open with its text intact.
            if (!decimal.TryParse(txt_nbrmontantCredit.Text, out creditmont))
            {
                MessageBox.Show("Montant du crédit incorrect !", "Erreur");
                return;
            }
            // With 50 displayed and 20 typed, the label shows 70 at once, before any server call
            // is made.
            solde = ancienSolde + creditmont;
            lbl_nbrSolde.Content = solde;
            

            try
            {
                //Appel aux API
                res = apiInstance.GetJoueursItem(id);
                //Le nouveau solde part du solde du serveur, pas de celui affiché
                solde = Convert.ToDecimal(res.Solde) + creditmont;

                //Les données récupéré par l'API, pour un joeur configuré par le clic du bouton        
                string nom = res.Nom;
                string prenom = res.Prenom;
                string pseudo = res.Pseudo;
                string password = res.Mdp;
                string avatar = res.Avatar;
                string adresse = res.Adresse;
                string ville = res.Villeh;
                string tel = res.Portable;
                string mail = res.Mail;
                DateTime naissance = Convert.ToDateTime(res.Datenaissance);
                string archive = res.Archive;

                try
                {
                    // Every field is copied from the fetched record except the balance, which
                    // takes the recomputed value: a server balance of 45 plus 20 gives 65.
                    Joueurs joueurM = new Joueurs(nom, prenom, pseudo, password, adresse, ville, tel, mail, avatar, naissance, solde, null);
                    res = apiInstance.PutJoueursItem(id, joueurM);

                    try
                    {
                        //Récupérer la date
                        DateTime date = DateTime.Today;
                        // Today's local date without time, formatted as yyyy-MM-dd for the
                        // operation.
                        string dat = date.ToString("yyyy-MM-dd");

                        // The player reference is a path built from the id returned by the PUT, in
                        // the same /resource/id form as the accountant reference.
                        string iJoueur = "/joueurs/" + res.Id.ToString();

                        //Créer l'opération
                        Operation ope = new Operation(dat, creditmont, "crédit", "/comptables/" + Application.Current.Properties["idcomptable"], iJoueur);

                        //Envoyer
                        opeInstance.PostOperationCollection(ope);

                    }
                    catch (Exception exc)
                    {
                        // If the restoring PUT itself throws, the exception escapes this catch and
                        // is reported by the PutJoueursItem catch below, and the message on the
                        // next lines is skipped.
                        Debug.Print("Exception lors de PostOperationCollection(): " + exc.Message);
                        //Sans opération enregistrée, on remet l'ancien solde
                        apiInstance.PutJoueursItem(id, new Joueurs(solde: solde - creditmont));
                        MessageBox.Show("Le crédit n'a pas pu être enregistré : " + exc.Message, "Erreur");
                    }
                }
                catch (Exception exc)
                {
                    Debug.Print("Exception lors de PutJoueursItem(): " + exc.Message);
                    MessageBox.Show("Le crédit n'a pas pu être enregistré : " + exc.Message, "Erreur");
                }
            }
            catch (Exception exc)
            {
                Debug.Print("Exception lors de GetJoueursItem(): " + exc.Message);
                MessageBox.Show("Le crédit n'a pas pu être enregistré : " + exc.Message, "Erreur");
            }
            // Reached after success and after every reported API failure, so the dialog closes in
            // both cases.
            txt_nbrmontantCredit.Clear();
            Close();
        }


        //===============================================================
        //Bouton Annuler
        //===============================================================
        private void btn_annuler_Click(object sender, RoutedEventArgs e)
        {
            txt_nbrmontantCredit.Clear();
            Close();
        }
    }
}
