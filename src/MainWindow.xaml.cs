/*
 * Shows players fetched from a REST API through the generated Swagger clients, JoueursApi for
 * players and OperationApi for operations, and sorts them by their Archive string into an active
 * list and an archived list. Three stacked panels (active, archived, search results) are shown one
 * at a time. Most handlers find the current player by reading the selected name from the list in
 * the visible panel, then fetch that player again by name with GetByNom. Selecting a name fills
 * the shared form and the operation history. Buttons then create, edit, archive, unarchive or
 * credit that player by sending the form contents back through PostJoueursCollection or
 * PutJoueursItem, and Lock/Unlock switch the form between read-only and editable.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using IO.Swagger.Api;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace AppComptable
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Created during field initialization, which runs before the constructor body sets
        /// Configuration.Default; apiInstance, by contrast, is built only after that setup.
        /// </summary>
        OperationApi opeInstance = new OperationApi();
        /// <summary>
        /// Assigned in the constructor once the credentials and BasePath are in place.
        /// </summary>
        JoueursApi apiInstance;
        /// <summary>
        /// Replaced wholesale by each fetch, at startup and by searches taken through the first
        /// branch of the search handler; it is never merged.
        /// </summary>
        List<Joueurs> thelistnorm = new List<Joueurs>();
        /// <summary>
        /// Filled only by the search handler's second branch, with the same unfiltered
        /// GetJoueursCollection result, so it holds every player and not only archived ones.
        /// </summary>
        List<Joueurs> thelistarchive = new List<Joueurs>();
        bool modif = true;
        /// <summary>
        /// Empties every form field, the search box and the history list. It resets the credit
        /// label to "0", which btn_Creer_Click later converts into the starting balance of a new
        /// player.
        /// </summary>
        public void Nettoyage()
        {
            txt_Adresse.Clear();
            txt_Mail.Clear();
            txt_Nom.Clear();
            txt_Portable.Clear();
            txt_Prenom.Clear();
            txt_Pseudo.Clear();
            txt_Recherche.Clear();
            txt_Ville.Clear();
            lbl_NbrsCredit.Content = "0";
            dtPicker_DateNaissance.Text = "";
            pawd_mdp.Clear();
            lstBox_Historique.Items.Clear();
        }
        /// <summary>
        /// Exactly one panel is left visible; the handlers read these panel visibilities to decide
        /// which list holds the current selection.
        /// </summary>
        public void ClientVisible()
        {
            stPanel_ClientArchive.Visibility = Visibility.Hidden;
            stPanel_Client.Visibility = Visibility.Visible;
            stPanel_Recherche.Visibility = Visibility.Hidden;
        }
        /// <summary>
        /// Same one-panel rule as ClientVisible, with the archived panel shown.
        /// </summary>
        public void ClientArchiveVisible()
        {
            stPanel_Client.Visibility = Visibility.Hidden;
            stPanel_ClientArchive.Visibility = Visibility.Visible;
            stPanel_Recherche.Visibility = Visibility.Hidden;
        }
        /// <summary>
        /// Besides the text fields, this also enables btn_Ajouter and the history list, so credits
        /// can only be added while the form is unlocked.
        /// </summary>
        public void Unlock()
        {
            txt_Pseudo.IsEnabled = true;
            txt_Nom.IsEnabled = true;
            txt_Prenom.IsEnabled = true;
            dtPicker_DateNaissance.IsEnabled = true;
            pawd_mdp.IsEnabled = true;
            txt_Adresse.IsEnabled = true;
            txt_Ville.IsEnabled = true;
            txt_Portable.IsEnabled = true;
            txt_Mail.IsEnabled = true;
            btn_Ajouter.IsEnabled = true;
            lstBox_Historique.IsEnabled = true;
        }
        /// <summary>
        /// Called after each successful write, so the form returns to read-only until the user
        /// unlocks it again.
        /// </summary>
        public void Lock()
        {
            txt_Pseudo.IsEnabled = false;
            txt_Nom.IsEnabled = false;
            txt_Prenom.IsEnabled = false;
            dtPicker_DateNaissance.IsEnabled = false;
            pawd_mdp.IsEnabled = false;
            txt_Adresse.IsEnabled = false;
            txt_Ville.IsEnabled = false;
            txt_Portable.IsEnabled = false;
            txt_Mail.IsEnabled = false;
            btn_Ajouter.IsEnabled = false;
            lstBox_Historique.IsEnabled = false;
        }
        /// <summary>
        /// Undoes the red marking set by MettreEnRouge; it runs on each selection and before a
        /// create request.
        /// </summary>
        public void MettreEnBlanc()
        {
            lbl_Nom.Foreground = System.Windows.Media.Brushes.White;
            lbl_Prenom.Foreground = System.Windows.Media.Brushes.White;
            lbl_Pseudo.Foreground = System.Windows.Media.Brushes.White;
            lbl_mdp.Foreground = System.Windows.Media.Brushes.White;
            lbl_Adresse.Foreground = System.Windows.Media.Brushes.White;
            lbl_Ville.Foreground = System.Windows.Media.Brushes.White;
            lbl_Portable.Foreground = System.Windows.Media.Brushes.White;
            lbl_Mail.Foreground = System.Windows.Media.Brushes.White;
            lbl_DateNaissance.Foreground = System.Windows.Media.Brushes.White;
        }
        /// <summary>
        /// Only ever sets labels to red and never back to white, so a label stays red after its
        /// field is filled until MettreEnBlanc runs. The message box appears once per call, before
        /// any label is coloured.
        /// </summary>
        public void MettreEnRouge()
        {
            MessageBox.Show("Veuillez rentrez les informations demander", "Erreur de renseignement");
            if (txt_Nom.Text == "")
                lbl_Nom.Foreground = System.Windows.Media.Brushes.Red;
            if (txt_Prenom.Text == "")
                lbl_Prenom.Foreground = System.Windows.Media.Brushes.Red;
            if (txt_Pseudo.Text == "")
                lbl_Pseudo.Foreground = System.Windows.Media.Brushes.Red;
            if (pawd_mdp.Password == "")
                lbl_mdp.Foreground = System.Windows.Media.Brushes.Red;
            if (txt_Adresse.Text == "")
                lbl_Adresse.Foreground = System.Windows.Media.Brushes.Red;
            if (txt_Ville.Text == "")
                lbl_Ville.Foreground = System.Windows.Media.Brushes.Red;
            if (txt_Portable.Text == "")
                lbl_Portable.Foreground = System.Windows.Media.Brushes.Red;
            if (txt_Mail.Text == "")
                lbl_Mail.Foreground = System.Windows.Media.Brushes.Red;
            // A DatePicker with no chosen date reports empty Text, which is how a missing birth
            // date is detected here and in the validation checks.
            if (dtPicker_DateNaissance.Text == "")
                lbl_DateNaissance.Foreground = System.Windows.Media.Brushes.Red;
        }
        /// <summary>
        /// Order matters: the API configuration must be set before JoueursApi is built, and
        /// InitializeComponent must run before ClientVisible and the list filling, because those
        /// touch controls created from XAML.
        /// </summary>
        public MainWindow()
        {
            Configuration.Default.Username = "<API_USERNAME>";
            Configuration.Default.Password = "<API_PASSWORD>";
            // Read from the application settings under the key "BasePath".
            Configuration.Default.BasePath = System.Configuration.ConfigurationManager.AppSettings["BasePath"];
            apiInstance = new JoueursApi();
            InitializeComponent();
            ClientVisible();

            try
            {
                // Each player goes to one list according to Archive: "0" for active, "1" for
                // archived. Any other value gets one message box for that player and the player is
                // listed nowhere; for example Archive values "0", "1" and "2" give one entry in
                // each list and one message.
                thelistnorm = apiInstance.GetJoueursCollection();
                foreach (Joueurs j in thelistnorm)
                {
                    if (j.Archive == "0")
                    {
                        lst_Client.Items.Add(j.Nom);
                    }
                    else if (j.Archive == "1")
                    {
                        lst_ClientArchive.Items.Add(j.Nom);
                    }
                    else
                        MessageBox.Show("Un client n'a pas la bonne valeur pour archive.", "Erreur sur archive");
                }
            }
            catch (Exception e)
            {
                // On failure both lists stay empty, but the window still opens.
                System.Diagnostics.Debug.Print("Exception lors de GetJoueursCollection(): " + e.Message);
                MessageBox.Show("Exception lors de GetJoueursCollection(): " + e.Message, "Erreur");
            }
        }

        /// <summary>
        /// The null guard covers SelectionChanged firing when the selected item is removed from the
        /// list, which leaves SelectedItem null.
        /// </summary>
        private void lst_Client_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (lst_Client.SelectedItem == null)
                return;
            Joueurs jou = new Joueurs();
            string leJoueur = lst_Client.SelectedItem.ToString();
            MettreEnBlanc();
            lstBox_Historique.Items.Clear();

            try
            {
                // The player is fetched again by name instead of being read from thelistnorm, so
                // the form shows the server's current data.
                jou = apiInstance.GetByNom(leJoueur);
                txt_Pseudo.Text = jou.Pseudo;
                txt_Nom.Text = jou.Nom;
                txt_Prenom.Text = jou.Prenom;
                // The date is passed as its string form, and later handlers read it back from the
                // picker text with DateTime.Parse.
                dtPicker_DateNaissance.Text = jou.Datenaissance.ToString();
                pawd_mdp.Password = jou.Mdp;
                txt_Adresse.Text = jou.Adresse;
                txt_Ville.Text = jou.Villeh;
                txt_Portable.Text = jou.Portable;
                txt_Mail.Text = jou.Mail;
                // The label holds the Solde value itself; btn_Ajouter_Click turns it back into a
                // number with Convert.ToDecimal.
                lbl_NbrsCredit.Content = jou.Solde;
                List<Operation> thelistope = new List<Operation>();
                try
                {
                    // All operations are fetched and filtered here on the client. Idjoueurs is
                    // compared as a string with the "/joueurs/{id}" form, so a player with Id 7
                    // matches only operations whose Idjoueurs text is "/joueurs/7".
                    thelistope = opeInstance.GetOperationCollection();
                    foreach (Operation o in thelistope)
                    {
                        if (o.Idjoueurs.ToString() == "/joueurs/" + jou.Id.ToString())
                        {
                            lstBox_Historique.Items.Add("Date de l'opération : " + o.Date + ", Montant de la transaction : " + o.Somme + ", Type de la transaction : " + o.Type);
                        }
                    }
                }
                catch (Exception f)
                {
                    // This inner catch keeps the player's fields filled when only the history
                    // fails; the failure shows up in debug output alone.
                    System.Diagnostics.Debug.Print("Exception lors de GetOperationCollection(): " + f.Message);
                }
            }
            catch (Exception f)
            {
                // GetByNom throws before any field is assigned, so the form keeps the previous
                // player's values while the history has already been cleared.
                System.Diagnostics.Debug.Print("Exception lors de GetByNom(): " + f.Message);
            }
        }
        /// <summary>
        /// Same steps as lst_Client_SelectionChanged, reading the archived list instead.
        /// </summary>
        private void lst_ClientArchive_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (lst_ClientArchive.SelectedItem == null)
                return;
            Joueurs jou = new Joueurs();
            string leJoueur = lst_ClientArchive.SelectedItem.ToString();
            MettreEnBlanc();
            lstBox_Historique.Items.Clear();

            try
            {
                jou = apiInstance.GetByNom(leJoueur);
                txt_Pseudo.Text = jou.Pseudo;
                txt_Nom.Text = jou.Nom;
                txt_Prenom.Text = jou.Prenom;
                dtPicker_DateNaissance.Text = jou.Datenaissance.ToString();
                pawd_mdp.Password = jou.Mdp;
                txt_Adresse.Text = jou.Adresse;
                txt_Ville.Text = jou.Villeh;
                txt_Portable.Text = jou.Portable;
                txt_Mail.Text = jou.Mail;
                lbl_NbrsCredit.Content = jou.Solde;
                List<Operation> thelistope = new List<Operation>();
                try
                {
                    thelistope = opeInstance.GetOperationCollection();
                    foreach (Operation o in thelistope)
                    {
                        if (o.Idjoueurs.ToString() == "/joueurs/" + jou.Id.ToString())
                        {
                            lstBox_Historique.Items.Add("Date de l'opération : " + o.Date + ", Montant de la transaction : " + o.Somme + ", Type de la transaction : " + o.Type);
                        }
                    }
                }
                catch (Exception f)
                {
                    System.Diagnostics.Debug.Print("Exception lors de GetOperationCollection(): " + f.Message);
                }
            }
            catch (Exception f)
            {
                System.Diagnostics.Debug.Print("Exception lors de GetByNom(): " + f.Message);
            }
        }


        private void btn_unlock_Click(object sender, RoutedEventArgs e)
        {
            Unlock();
        }

        private void btn_lock_Click(object sender, RoutedEventArgs e)
        {
            Lock();
        }

        /// <summary>
        /// The form is cleared but the list selection is not. Clicking the name that is still
        /// selected therefore raises no SelectionChanged and leaves the form empty.
        /// </summary>
        private void btn_Client_Click(object sender, RoutedEventArgs e)
        {
            ClientVisible();
            Nettoyage();
        }

        private void btn_ClientArchive_Click(object sender, RoutedEventArgs e)
        {
            ClientArchiveVisible();
            Nettoyage();
        }

        /// <summary>
        /// Sends the edited form back for the selected player, then puts the returned name wherever
        /// the old name appears in the three lists.
        /// </summary>
        private void btn_Modifier_Click(object sender, RoutedEventArgs e)
        {
            Joueurs jou = new Joueurs();
            try
            {
                //Le client affiché est celui choisi dans la liste du panneau visible
                ListBox laListe = lst_Client;
                if (stPanel_ClientArchive.Visibility == Visibility.Visible)
                    laListe = lst_ClientArchive;
                else if (stPanel_Recherche.Visibility == Visibility.Visible)
                    laListe = lst_RechercheClient;
                // With nothing selected, SelectedItem is null and ToString throws; the catch below
                // reports this under the PutJoueursItem message.
                string leJoueur = laListe.SelectedItem.ToString();
                if (txt_Nom.Text == "" || txt_Prenom.Text == "" || txt_Pseudo.Text == "" || pawd_mdp.Password == "" || txt_Adresse.Text == "" || txt_Ville.Text == "" || txt_Portable.Text == "" || txt_Mail.Text == "" || dtPicker_DateNaissance.Text == "")
                {
                    MettreEnRouge();
                }
                else
                {
                    // The lookup uses the name from the list, not txt_Nom, because the name field
                    // may already hold the new name, and the old name is what finds the Id.
                    jou = apiInstance.GetByNom(leJoueur);
                    string id = jou.Id.ToString();
                    string nom = txt_Nom.Text;
                    string prenom = txt_Prenom.Text;
                    string pseudo = txt_Pseudo.Text;
                    string mdp = pawd_mdp.Password;
                    string avatar = "image.png";
                    string adresse = txt_Adresse.Text;
                    string ville = txt_Ville.Text;
                    string portable = txt_Portable.Text;
                    string mail = txt_Mail.Text;
                    DateTime datenaiss = DateTime.Parse(dtPicker_DateNaissance.Text);
                    // This uses the ten-argument constructor, with no balance or archive values,
                    // unlike the twelve-argument calls in the other handlers.
                    Joueurs joueurM = new Joueurs(nom, prenom, pseudo, mdp, adresse, ville, portable, mail, avatar, datenaiss);
                    jou = apiInstance.PutJoueursItem(id, joueurM);
                    //Les listes montrent le nouveau nom
                    foreach (ListBox liste in new ListBox[] { lst_Client, lst_ClientArchive, lst_RechercheClient })
                    {
                        int place = liste.Items.IndexOf(leJoueur);
                        if (place >= 0)
                            liste.Items[place] = jou.Nom;
                    }
                    // After a successful edit the form ends empty, locked and with white labels.
                    // The list selections are not cleared.
                    Nettoyage();
                    Lock();
                    MettreEnBlanc();
                }
            }
            catch (Exception f)
            {
                System.Diagnostics.Debug.Print("Exception lors de PutJoueursItem(): " + f.Message);
                MessageBox.Show("Exception lors de PutJoueursItem(): " + f.Message, "Erreur");
            }
        }

        /// <summary>
        /// Moves the selected player to archived status on the server, then moves the name from the
        /// active list to the archived list.
        /// </summary>
        private void btn_Archiver_Click(object sender, RoutedEventArgs e)
        {
            Joueurs jou = new Joueurs();
            try
            {
                string leJoueur;
                if (stPanel_Client.Visibility == Visibility.Visible)
                {
                    leJoueur = lst_Client.SelectedItem.ToString();
                    jou = apiInstance.GetByNom(leJoueur);
                }
                else if (stPanel_ClientArchive.Visibility == Visibility.Visible)
                {
                    leJoueur = lst_ClientArchive.SelectedItem.ToString();
                    jou = apiInstance.GetByNom(leJoueur);
                }
                else if (stPanel_Recherche.Visibility == Visibility.Visible)
                {
                    leJoueur = lst_RechercheClient.SelectedItem.ToString();
                    jou = apiInstance.GetByNom(leJoueur);
                }

                string id = jou.Id.ToString();
                string nom = txt_Nom.Text;
                string prenom = txt_Prenom.Text;
                string pseudo = txt_Pseudo.Text;
                string mdp = pawd_mdp.Password;
                string avatar = "image.png";
                string adresse = txt_Adresse.Text;
                string ville = txt_Ville.Text;
                string portable = txt_Portable.Text;
                string mail = txt_Mail.Text;
                DateTime datenaiss = DateTime.Parse(dtPicker_DateNaissance.Text);
                // The balance comes from the freshly fetched record, not from the label, so
                // archiving sends the server's own balance.
                decimal solde = Convert.ToDecimal(jou.Solde);
                // The chained assignment sets both jou.Archive and arch to "1"; jou is then
                // replaced by the PUT response.
                string arch = jou.Archive = "1";
                Joueurs joueurM = new Joueurs(nom, prenom, pseudo, mdp, adresse, ville, portable, mail, avatar, datenaiss, solde, arch);
                jou = apiInstance.PutJoueursItem(id, joueurM);
                // The list update uses the name returned by the server; the search list is not
                // updated.
                lst_ClientArchive.Items.Add(jou.Nom);
                lst_Client.Items.Remove(jou.Nom);
                // MettreEnBlanc is not called here, so any red labels stay red.
                Nettoyage();
                Lock();
            }
            catch (Exception f)
            {
                System.Diagnostics.Debug.Print("Exception lors de GetByNom() et/ou PutJoueursItem(): " + f.Message);
                MessageBox.Show("Exception lors de GetByNom() et/ou PutJoueursItem(): " + f.Message, "Erreur");
            }
        }

        /// <summary>
        /// The same nine fields are required as for an edit. The balance is read from the credit
        /// label, which is "0" after Nettoyage but still shows a previously selected player's Solde
        /// if the form was not cleared.
        /// </summary>
        private void btn_Creer_Click(object sender, RoutedEventArgs e)
        {
            if (txt_Nom.Text == "" || txt_Prenom.Text == "" || txt_Pseudo.Text == "" || pawd_mdp.Password == "" || txt_Adresse.Text == "" || txt_Ville.Text == "" || txt_Portable.Text == "" || txt_Mail.Text == "" || dtPicker_DateNaissance.Text == "")
            {
                MettreEnRouge();
            }
            else
            {
                string nom = txt_Nom.Text;
                string prenom = txt_Prenom.Text;
                string pseudo = txt_Pseudo.Text;
                string mdp = pawd_mdp.Password;
                // New players are sent an empty avatar, while edits, archiving and unarchiving
                // send "image.png".
                string avatar = "";
                string adresse = txt_Adresse.Text;
                string ville = txt_Ville.Text;
                string portable = txt_Portable.Text;
                string mail = txt_Mail.Text;
                DateTime datenaiss = DateTime.Parse(dtPicker_DateNaissance.Text);
                decimal solde = Convert.ToDecimal(lbl_NbrsCredit.Content);
                // New players always start as active ("0").
                string archi = "0";
                Joueurs client = new Joueurs(nom, prenom, pseudo, mdp, adresse, ville, portable, mail, avatar, datenaiss, solde, archi);
                MettreEnBlanc();
                try
                {
                    // The response is not used; the active list gets the locally built name, so
                    // the entry matches the form text exactly.
                    apiInstance.PostJoueursCollection(client);
                    lst_Client.Items.Add(client.Nom);
                    Nettoyage();
                    Lock();
                }
                catch (Exception f)
                {
                    // On failure the form keeps its contents for another try, and the error goes
                    // to debug output only.
                    System.Diagnostics.Debug.Print("Exception lors de PostJoueursCollection(): " + f.Message);
                }
            }
        }

        /// <summary>
        /// Opens the credit window before the lookup runs, then gives it the player's balance and
        /// Id. If any step fails, the window is closed again.
        /// </summary>
        private void btn_Ajouter_Click(object sender, RoutedEventArgs e)
        {
            Ajout_des_credits adc = new Ajout_des_credits();
            adc.Show();
            try
            {
                Joueurs jou = new Joueurs();
                string leJoueur;
                if (stPanel_Client.Visibility == Visibility.Visible)
                {
                    leJoueur = lst_Client.SelectedItem.ToString();
                    jou = apiInstance.GetByNom(leJoueur);
                }
                else if (stPanel_ClientArchive.Visibility == Visibility.Visible)
                {
                    leJoueur = lst_ClientArchive.SelectedItem.ToString();
                    jou = apiInstance.GetByNom(leJoueur);
                }
                else if (stPanel_Recherche.Visibility == Visibility.Visible)
                {
                    leJoueur = lst_RechercheClient.SelectedItem.ToString();
                    jou = apiInstance.GetByNom(leJoueur);
                }
                string id = jou.Id.ToString();
                string nom = txt_Nom.Text;
                string prenom = txt_Prenom.Text;
                string pseudo = txt_Pseudo.Text;
                string mdp = pawd_mdp.Password;
                string avatar = "image.png";
                string adresse = txt_Adresse.Text;
                string ville = txt_Ville.Text;
                string portable = txt_Portable.Text;
                string mail = txt_Mail.Text;
                DateTime datenaiss = DateTime.Parse(dtPicker_DateNaissance.Text);
                // The balance is taken from the label set by the selection handler, not from
                // jou.Solde. joueurM is never sent to the API here; it only carries that balance
                // to the credit window's label.
                decimal solde = Convert.ToDecimal(lbl_NbrsCredit.Content);
                string archi = jou.Archive;
                Joueurs joueurM = new Joueurs(nom, prenom, pseudo, mdp, adresse, ville, portable, mail, avatar, datenaiss, solde, archi);
                adc.lbl_nbrSolde.Content = joueurM.Solde.ToString();

                // The credit window receives the Id of the player looked up above.
                adc.Id = id;
            }
            catch (Exception f)
            {
                System.Diagnostics.Debug.Print("Exception lors de GetByNom(): " + f.Message);
                // Closing here means the credit window is not left open without an Id.
                adc.Close();
            }
        }

        /// <summary>
        /// Every key pressed in the window runs the search, not only Enter. The key event arguments
        /// are passed on as RoutedEventArgs, which the click handler does not read.
        /// </summary>
        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            btn_RechercheClient_Click(sender, e);
        }

        /// <summary>
        /// Matching requires exact equality with Nom, so "Dupont" matches "Dupont" but not "dupont"
        /// or "Dup". Both branches search the full, unfiltered collection and then show only the
        /// search panel.
        /// </summary>
        private void btn_RechercheClient_Click(object sender, RoutedEventArgs e)
        {                      
            try
            {
                // The two outer branches differ only in the Clear call below, so each search
                // replaces the previous results.
                if (lst_RechercheClient.Items.IsEmpty)
                {
                    // This tests the list control's own Visibility property, not the panel's. In
                    // WPF that property does not change when a parent panel is hidden.
                    if (lst_Client.Visibility == Visibility.Visible)
                    {
                        thelistnorm = apiInstance.GetJoueursCollection();
                        foreach (Joueurs j in thelistnorm)
                        {
                            if (txt_Recherche.Text == j.Nom)
                            {
                                lst_RechercheClient.Items.Add(j.Nom);
                            }
                        }
                        stPanel_Client.Visibility = Visibility.Hidden;
                        stPanel_ClientArchive.Visibility = Visibility.Hidden;
                        stPanel_Recherche.Visibility = Visibility.Visible;
                    }
                    else if (lst_ClientArchive.Visibility == Visibility.Visible)
                    {
                        thelistarchive = apiInstance.GetJoueursCollection();
                        foreach (Joueurs j in thelistarchive)
                        {
                            if (txt_Recherche.Text == j.Nom)
                            {
                                lst_RechercheClient.Items.Add(j.Nom);
                            }
                        }
                        stPanel_Client.Visibility = Visibility.Hidden;
                        stPanel_ClientArchive.Visibility = Visibility.Hidden;
                        stPanel_Recherche.Visibility = Visibility.Visible;
                    }
                }
                else
                {
                    // Old results are removed before the new matches are added.
                    lst_RechercheClient.Items.Clear();
                    if (lst_Client.Visibility == Visibility.Visible)
                    {
                        thelistnorm = apiInstance.GetJoueursCollection();
                        foreach (Joueurs j in thelistnorm)
                        {
                            if (txt_Recherche.Text == j.Nom)
                            {
                                lst_RechercheClient.Items.Add(j.Nom);
                            }
                        }
                        stPanel_Client.Visibility = Visibility.Hidden;
                        stPanel_ClientArchive.Visibility = Visibility.Hidden;
                        stPanel_Recherche.Visibility = Visibility.Visible;
                    }
                    else if (lst_ClientArchive.Visibility == Visibility.Visible)
                    {
                        thelistarchive = apiInstance.GetJoueursCollection();
                        foreach (Joueurs j in thelistarchive)
                        {
                            if (txt_Recherche.Text == j.Nom)
                            {
                                lst_RechercheClient.Items.Add(j.Nom);
                            }
                        }
                        stPanel_Client.Visibility = Visibility.Hidden;
                        stPanel_ClientArchive.Visibility = Visibility.Hidden;
                        stPanel_Recherche.Visibility = Visibility.Visible;
                    }
                }
            }
            catch (Exception f)
            {
                // A failed fetch leaves the search list empty or cleared, and the visible panel
                // unchanged.
                System.Diagnostics.Debug.Print("Exception lors de GetJoueursCollection(): " + f.Message);
                MessageBox.Show("Exception lors de GetJoueursCollection(): " + f.Message, "Erreur");
            }
        }

        /// <summary>
        /// Same steps as the other two selection handlers, reading the search results list.
        /// </summary>
        private void lst_RechercheClient_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (lst_RechercheClient.SelectedItem == null)
                return;
            Joueurs jou = new Joueurs();
            string leJoueur = lst_RechercheClient.SelectedItem.ToString();
            MettreEnBlanc();
            lstBox_Historique.Items.Clear();

            try
            {
                jou = apiInstance.GetByNom(leJoueur);
                txt_Pseudo.Text = jou.Pseudo;
                txt_Nom.Text = jou.Nom;
                txt_Prenom.Text = jou.Prenom;
                dtPicker_DateNaissance.Text = jou.Datenaissance.ToString();
                pawd_mdp.Password = jou.Mdp;
                txt_Adresse.Text = jou.Adresse;
                txt_Ville.Text = jou.Villeh;
                txt_Portable.Text = jou.Portable;
                txt_Mail.Text = jou.Mail;
                lbl_NbrsCredit.Content = jou.Solde;
                List<Operation> thelistope = new List<Operation>();
                try
                {
                    thelistope = opeInstance.GetOperationCollection();
                    foreach (Operation o in thelistope)
                    {
                        if (o.Idjoueurs.ToString() == "/joueurs/" + jou.Id.ToString())
                        {
                            lstBox_Historique.Items.Add("Date de l'opération : " + o.Date + ", Montant de la transaction : " + o.Somme + ", Type de la transaction : " + o.Type);
                        }
                    }
                }
                catch (Exception f)
                {
                    System.Diagnostics.Debug.Print("Exception lors de GetOperationCollection(): " + f.Message);
                }
            }
            catch (Exception f)
            {
                System.Diagnostics.Debug.Print("Exception lors de GetByNom(): " + f.Message);
            }
        }

        /// <summary>
        /// Mirror of btn_Archiver_Click: sends Archive "0", adds the name to the active list and
        /// removes it from the archived list.
        /// </summary>
        private void btn_EnleverArchive_Click(object sender, RoutedEventArgs e)
        {
            Joueurs jou = new Joueurs();
            try
            {
                string leJoueur;
                if (stPanel_Client.Visibility == Visibility.Visible)
                {
                    leJoueur = lst_Client.SelectedItem.ToString();
                    jou = apiInstance.GetByNom(leJoueur);
                }
                else if (stPanel_ClientArchive.Visibility == Visibility.Visible)
                {
                    leJoueur = lst_ClientArchive.SelectedItem.ToString();
                    jou = apiInstance.GetByNom(leJoueur);
                }
                else if (stPanel_Recherche.Visibility == Visibility.Visible)
                {
                    leJoueur = lst_RechercheClient.SelectedItem.ToString();
                    jou = apiInstance.GetByNom(leJoueur);
                }

                string id = jou.Id.ToString();
                string nom = txt_Nom.Text;
                string prenom = txt_Prenom.Text;
                string pseudo = txt_Pseudo.Text;
                string mdp = pawd_mdp.Password;
                string avatar = "image.png";
                string adresse = txt_Adresse.Text;
                string ville = txt_Ville.Text;
                string portable = txt_Portable.Text;
                string mail = txt_Mail.Text;
                DateTime datenaiss = DateTime.Parse(dtPicker_DateNaissance.Text);
                // As with archiving, the balance comes from the fetched record, not from the
                // label.
                decimal solde = Convert.ToDecimal(jou.Solde);
                // Sets both jou.Archive and archi to "0" before the record is sent.
                string archi = jou.Archive = "0";
                Joueurs joueurM = new Joueurs(nom, prenom, pseudo, mdp, adresse, ville, portable, mail, avatar, datenaiss, solde, archi);
                jou = apiInstance.PutJoueursItem(id, joueurM);
                lst_Client.Items.Add(jou.Nom);
                lst_ClientArchive.Items.Remove(jou.Nom);
                // Lock runs last, so the form ends read-only; the earlier Unlock does not change
                // the final enabled state.
                Unlock();
                Nettoyage();
                Lock();
            }
            catch (Exception f)
            {
                System.Diagnostics.Debug.Print("Exception lors de GetByNom() et/ou PutJoueursItem(): " + f.Message);
                MessageBox.Show("Exception lors de GetByNom() et/ou PutJoueursItem(): " + f.Message, "Erreur");
            }
        }
    }
}
