/*
 * Checks an accountant's login and password against the API. On success it records the
 * accountant's id for the rest of the application and opens the main window. Pressing Enter runs
 * the same handler as the button. Empty fields are flagged by turning their labels red. A web
 * error other than 404 aborts with a message, while a 404 or any other failure counts as an
 * unknown login.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using IO.Swagger.Api;
using IO.Swagger.Client;

namespace AppComptable
{
    /// <summary>
    /// Logique d'interaction pour Se_connecter.xaml
    /// </summary>
    public partial class Se_connecter : Window
    {
        /// <summary>
        /// Client for accountant records, created only after the shared Configuration.Default
        /// values are set.
        /// </summary>
        private ComptableApi apiInstance;
        private bool modif = true;

        public Se_connecter()
        {
            Configuration.Default.Username = "api_user";
            Configuration.Default.Password = "<password>";
            Configuration.Default.BasePath = System.Configuration.ConfigurationManager.AppSettings["BasePath"];
            apiInstance = new ComptableApi();

            InitializeComponent();
        }

        /// <summary>
        /// KeyEventArgs derives from RoutedEventArgs, so the key event can be handed straight to
        /// the button handler.
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
                Button_Click(sender, e);
        }

        /// <summary>
        /// Each of the four empty/filled combinations sets both labels, so a label marked red
        /// earlier turns black again once its field is filled on a retry.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            //Si aucun login/mdp, message d'erreur
            if (txt_login.Text == "")
            {
                if (pawd_mdp.Password == "")
                {
                    lbl_login.Foreground = Brushes.Red;
                    lbl_mdp.Foreground = Brushes.Red;
                }
                else
                {
                    lbl_login.Foreground = Brushes.Red;
                    lbl_mdp.Foreground = Brushes.Black;
                }
            }
            else
            {

                if (pawd_mdp.Password == "")
                {
                    lbl_login.Foreground = Brushes.Black;
                    lbl_mdp.Foreground = Brushes.Red;
                }
                else
                {
                    lbl_login.Foreground = Brushes.Black;
                    lbl_mdp.Foreground = Brushes.Black;

                    // Receives the lookup's string form, or an empty string when the lookup fails
                    // with a 404 or a non-web exception. A web error with no HTTP response takes
                    // the first catch instead, because its null status is not NotFound, and the
                    // handler returns after its message.
                    string test;

                    //On verifie l'existence dans BD
                    try
                    {
                        //si utilisateur existe, il ait un id.        
                        test = apiInstance.GetByLoginComptable(txt_login.Text).ToString();
                    }
                    catch (System.Net.WebException exc) when ((exc.Response as System.Net.HttpWebResponse)?.StatusCode != System.Net.HttpStatusCode.NotFound)
                    {
                        //serveur injoignable ou en erreur : ce n'est pas un utilisateur inexistant.
                        MessageBox.Show("Exception lors de GetByLoginComptable(): " + exc.Message, "Erreur");
                        return;
                    }
                    catch
                    {
                        //sinon on mets rien dans test.
                        test = "";
                    }

                    //si utilisateur existe
                    if (test != "")
                    {

                        // The record is requested a second time to read its Mdp field; the check
                        // below is an exact, case-sensitive string comparison.
                        IO.Swagger.Model.Comptable comptableM = apiInstance.GetByLoginComptable(txt_login.Text);

                        //Si mot de passe correct, on ouvre la fenêtre principale
                        if (pawd_mdp.Password == comptableM.Mdp)
                        {
                            //Le comptable connecté, à qui Ajout_des_credits attribue les opérations
                            Application.Current.Properties["idcomptable"] = comptableM.Id;
                            MainWindow w = new MainWindow();
                            w.Show();
                            // The login window closes only on success; after a wrong password or
                            // unknown login it stays open for another try.
                            Close();
                        }
                        else

                            //Si mauvais mot de passe, message d'erreur
                            MessageBox.Show("Mot de passe incorrect !", "Erreur");
                    }
                    else
                        MessageBox.Show("Pseudo non existant dans la base de données !", "Erreur");
                }
            }
        }
    }
}
