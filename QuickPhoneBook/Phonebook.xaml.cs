/*
 * Shows one user's contacts in a WPF window and keeps the detail boxes, the name list and the
 * business-layer queries in step. The user ID passed to the constructor is stored as a string and
 * converted to an integer for every query. Picking a name reloads all of that user's contacts and
 * copies the row whose Fullname matches into the text boxes. Update and delete find rows the same
 * way and act on their RecNumber. The category buttons record the active filter through IsDefault,
 * and the search box reads that flag to pick which query runs.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using DataAccesLayer;
using System.Data;
using System.Collections;

namespace QuickPhonebook
{
    /// <summary>
    /// Interaction logic for Phonebook.xaml
    /// </summary>
    public partial class Phonebook : Window
    {
        /// <summary>
        /// Shared by the list-filling methods. The selection, update and delete handlers create
        /// their own local instance, which hides this one inside those methods.
        /// </summary>
        BusinessLayer bl = new BusinessLayer();
        /// <summary>
        /// Kept as text and converted at each query, so a bad value fails there rather than here.
        /// </summary>
        public string _PasseduserID = string.Empty;


        /// <summary>
        /// userID must hold an integer string, because every contact query converts it with
        /// Convert.ToInt32 and a bad value is shown as an error, leaving the list empty.
        /// </summary>
        public Phonebook( string userID)
        {
            InitializeComponent();
            _PasseduserID = userID;

           

            // Must follow InitializeComponent, because loadcontacts writes to lstNames, which
            // exists only once the XAML is loaded.
            loadcontacts();
        }

        /// <summary>
        /// Fills the list with every contact of the signed-in user, whatever the category. Any
        /// failure, including a non-numeric user ID, is shown and the list keeps its old items.
        /// </summary>
        private void loadcontacts()
        {
            try
            {
                ArrayList arrContacts = new ArrayList();
                arrContacts = bl.getUserContacts(Convert.ToInt32(_PasseduserID));
                // Assigning a new collection replaces the whole list, so any earlier filter or
                // search result is dropped.
                lstNames.ItemsSource = arrContacts;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Quickphonebook:Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

       
        private void btnAddNew_Click(object sender, RoutedEventArgs e)
        {
            // The phonebook is hidden, not closed, and ShowDialog blocks this handler until the
            // register window closes.
            QuickPhoneBook.register register = new QuickPhoneBook.register(_PasseduserID);
            this.Hide();
            register.ShowDialog();
        }

        private void btnSignout_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as Add New: this window stays alive but hidden while MainWindow runs
            // modally.
            QuickPhoneBook.MainWindow main = new QuickPhoneBook.MainWindow();
            this.Hide();
            main.ShowDialog();
        }

        /// <summary>
        /// Details are looked up by matching the selected name against Fullname in this user's
        /// contacts. If two rows share a name, each match overwrites the boxes and the last one
        /// wins.
        /// </summary>
        private void lstNames_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                BusinessLayer bl = new BusinessLayer();
                // Every detail lookup fetches the user's full contact table again; only the name,
                // not a record number, links a list entry to its row.
                DataTable dtResult = bl.getAllContacts(Convert.ToInt32(_PasseduserID));
                bool isFound = false;

                foreach (DataRow row in dtResult.Rows)
                {
                    // When a reload leaves nothing selected, SelectedValue is null and this
                    // ToString call throws on the first row. The empty catch swallows it, so no
                    // message appears.
                    if (lstNames.SelectedValue.ToString() == row["Fullname"].ToString())
                    {
                        txtFullname.Text = row["Fullname"].ToString();
                        txtPhoneH.Text = row["PhoneH"].ToString();
                        txtPhoneW.Text = row["PhoneW"].ToString();
                        txtCell.Text = row["Cell"].ToString();
                        txtemail.Text = row["Email"].ToString();
                        txtFax.Text = row["Fax"].ToString();
                        txtWeb.Text = row["Webpage"].ToString();
                        txtStreet.Text = row["StreetAdd"].ToString();
                        txtCity.Text = row["City"].ToString();
                        txtCode.Text = row["Code"].ToString();

                        isFound = true;
                    }

                }

                // Reached with no match, or when the table has no rows at all, in which case the
                // loop never touches SelectedValue.
                if (isFound == false)
                {
                    MessageBox.Show("Contact details not found", "Quickphonebook:Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);

                }
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Called before each filter and search so the boxes never show a contact that may no
        /// longer be in the list.
        /// </summary>
        public void clearTextBoxes()
        {
            txtFullname.Text = "";
                txtPhoneH.Text = "";
                txtPhoneW.Text = "";
                txtCell.Text = "";
                txtemail.Text = "";
                txtFax.Text = "";
                txtWeb.Text = "";
                txtStreet.Text = "";
                txtCity.Text = "";
                txtCode.Text = "";
        }

        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected; 0 is a valid first entry.
            if (lstNames.SelectedIndex > -1)
            {
                try
                {
                    BusinessLayer bl = new BusinessLayer();
                    DataTable dtResult = bl.getAllContacts(Convert.ToInt32(_PasseduserID));
                    string fullname = lstNames.SelectedValue.ToString();

                    foreach (DataRow row in dtResult.Rows)
                    {
                        // Every row of this user's whose Fullname equals the selected name is
                        // updated with the same box values, and the list is reloaded and the
                        // message shown once per match. The name is read before the loop, because
                        // the reload clears the selection.
                        if (fullname == row["Fullname"].ToString())
                        {
                            // RecNumber identifies the row in the database, so the update hits
                            // that record even though it was found by name.
                            int RecNum = Convert.ToInt32(row["RecNumber"].ToString());

                            // txtFullname is not passed, so a contact's name cannot be changed
                            // through this button.
                            bl.updateContact(RecNum, txtPhoneW.Text, txtPhoneH.Text, txtCell.Text, txtWeb.Text, txtemail.Text, txtFax.Text, txtStreet.Text, txtCity.Text, txtCode.Text);
                            loadcontacts();
                            MessageBox.Show("Contact details edited successfully", "Quickphonebook:Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }

                    }

                }
                catch (Exception)
                {

                    // Unlike delete, a failure here is rethrown out of the click handler instead
                    // of being shown in a message box.
                    throw;
                }
            }
            else
            {
                MessageBox.Show("Plasease select contact name", "Quickphonebook:Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (lstNames.SelectedIndex > -1)
            {
                // Nothing is fetched or deleted unless the user answers Yes.
                if (MessageBox.Show("Delete  " + lstNames.SelectedValue.ToString() + "  contact details?", "Quickphonebook:Question", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    try
                    {
                        BusinessLayer bl = new BusinessLayer();
                        DataTable dtResult = bl.getAllContacts(Convert.ToInt32(_PasseduserID));
                        string fullname = lstNames.SelectedValue.ToString();

                        foreach (DataRow row in dtResult.Rows)
                        {
                            // All of this user's rows with the selected name are deleted. The name
                            // is read before the loop, because loadcontacts inside it resets the
                            // list and the selection.
                            if (fullname == row["Fullname"].ToString())
                            {
                                int RecNum = Convert.ToInt32(row["RecNumber"].ToString());
                                bl.deleteContact(RecNum);

                                loadcontacts();
                                // Clears the boxes so the deleted contact's details are not left
                                // on screen.
                                clearTextBoxes();

                            }

                        }

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Quickphonebook:Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }

            }
            else
            {
                MessageBox.Show("Please select contact name", "Quickphonebook:Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        private void btnWeb_Click(object sender, RoutedEventArgs e)
        {
            // Only an exactly empty box is refused; text made of spaces is passed on to the shell.
            if (txtWeb.Text =="")
            {
                MessageBox.Show("Please add website address.", "Quickphonebook:Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            else
            {
                // With UseShellExecute the text goes to the shell, which opens it with the
                // system's default handler, such as a browser for a web address.
                Process.Start(new ProcessStartInfo(txtWeb.Text) { UseShellExecute = true });
            }
        }

        /// <summary>
        /// Lists a single category and ignores whatever is typed in the search box.
        /// </summary>
        private void filterContactsByCatagory(string cat)
        {
            try
            {
                clearTextBoxes();
                ArrayList arrContacts = new ArrayList();
                arrContacts = bl.getUserContactsCAT(Convert.ToInt32(_PasseduserID), cat);
                lstNames.ItemsSource = arrContacts;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Quickphonebook:Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// Combines the given category with the current search text, so it is used only from the
        /// search box handler.
        /// </summary>
        private void searchByCatIDandName(string cat)
        {
            try
            {
                clearTextBoxes();
                ArrayList arrContacts = new ArrayList();
                arrContacts = bl.getUserContactsCATandName(Convert.ToInt32(_PasseduserID), cat, txtSearch.Text);
                lstNames.ItemsSource = arrContacts;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Quickphonebook:Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// The active filter is tracked through IsDefault on the four buttons. At most one branch
        /// should run, because each click handler sets exactly one button as default.
        /// </summary>
        private void txtSearch_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            // Stays empty when All is the default, because that branch queries without a category.
            string cat = string.Empty;
                
            // If no button is default, no branch runs and typing leaves the list unchanged.
            if (btnAll.IsDefault == true)
            {
                try
                {
                    clearTextBoxes();
                    ArrayList arrContacts = new ArrayList();
                    arrContacts = bl.getUserContactsBySearching(Convert.ToInt32(_PasseduserID), txtSearch.Text);
                    lstNames.ItemsSource = arrContacts;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Quickphonebook:Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }

            if (btnBusiness.IsDefault == true)
            {
                cat = "Business";
                searchByCatIDandName(cat);

            }

            if (btnFamily.IsDefault == true)
            {

                cat = "Family";
                searchByCatIDandName(cat);
            }

            if (btnFriends.IsDefault == true)
            {
                cat = "Friends";
                searchByCatIDandName(cat);

            }
            

        }

        private void btnBusiness_Click(object sender, RoutedEventArgs e)
        {
            btnFamily.IsDefault = false;
            btnFriends.IsDefault = false;
            btnAll.IsDefault = false;
            // The other three flags are cleared first, so the search handler sees Business as the
            // only active filter.
            btnBusiness.IsDefault = true;

            // Also cleared inside filterContactsByCatagory, so the boxes are emptied whether or
            // not the query succeeds.
            clearTextBoxes();

            try
            {
                
                string cat = "Business";
                // filterContactsByCatagory catches and shows its own errors, so this outer catch
                // receives nothing from it.
                filterContactsByCatagory(cat);
            }
            catch (Exception)
            {

                
            }
        }

        private void btnFamily_Click(object sender, RoutedEventArgs e)
        {
            btnFriends.IsDefault = false;
            btnAll.IsDefault = false;
            btnBusiness.IsDefault = false;
            // As for Business: Family becomes the only default, and later searches stay within
            // Family.
            btnFamily.IsDefault = true;

            clearTextBoxes();

            try
            {

                string cat = "Family";
                filterContactsByCatagory(cat);
            }
            catch (Exception)
            {

                
            }
        }

        private void btnFriends_Click(object sender, RoutedEventArgs e)
        {
            btnFamily.IsDefault = false;
            btnAll.IsDefault = false;
            btnBusiness.IsDefault = false;
            // As for Business: Friends becomes the only default, and later searches stay within
            // Friends.
            btnFriends.IsDefault = true;

            clearTextBoxes();

            try
            {

                string cat = "Friends";
                filterContactsByCatagory(cat);
            }
            catch (Exception)
            {

                
            }
        }

        private void btnAll_Click(object sender, RoutedEventArgs e)
        {
            clearTextBoxes();
            // Unlike the category buttons, this reloads through loadcontacts, which also shows
            // any failure.
            btnAll.IsDefault  = true;
            btnFriends.IsDefault = false;
            btnFamily.IsDefault = false;
            btnBusiness.IsDefault = false;

            
                // Reloads every contact whatever the search box holds; the typed text is applied
                // again only on its next change.
                loadcontacts();

            
        }
    }
}
