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
        private JoueursApi apiInstance;
        private bool modif;

        private String id;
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
            
            decimal sold = Convert.ToDecimal(lbl_nbrSolde.Content);
            decimal creditmont = Convert.ToDecimal(txt_nbrmontantCredit.Text);
            solde = sold + creditmont;
            lbl_nbrSolde.Content = solde;
            

            try
            {
                //Appel aux API
                res = apiInstance.GetJoueursItem(id);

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
                    Joueurs joueurM = new Joueurs(nom, prenom, pseudo, password, adresse, ville, tel, mail, avatar, naissance, solde, null);
                    res = apiInstance.PutJoueursItem(id, joueurM);

                    try
                    {
                        //Récupérer la date
                        DateTime date = DateTime.Today;
                        string dat = date.ToString("yyyy-MM-dd");

                        string iJoueur = "/joueurs/" + res.Id.ToString();

                        //Créer l'opération
                        Operation ope = new Operation(dat, creditmont, "crédit", "/comptables/3", iJoueur);

                        //Envoyer
                        opeInstance.PostOperationCollection(ope);

                    }
                    catch (Exception exc)
                    {
                        Debug.Print("Exception lors de PostOperationCollection(): " + exc.Message);
                    }
                }
                catch (Exception exc)
                {
                    Debug.Print("Exception lors de PutJoueursItem(): " + exc.Message);
                }
            }
            catch (Exception exc)
            {
                Debug.Print("Exception lors de GetJoueursItem(): " + exc.Message);
            }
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
