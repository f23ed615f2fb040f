/*
 * Collects a new contact's fields for the user whose ID the window was opened with, and saves them
 * through the business layer's addNewContact. The click handler turns the three category radio
 * buttons into a category string, or "Other" when none is checked. addNewContact then saves and
 * clears the form, but asks for Yes/No confirmation first if no category was chosen. Cancel
 * reopens the phonebook for the same user.
 */
using System;
using System.Windows;



namespace QuickPhoneBook
{
    /// <summary>
    /// Interaction logic for NewContact.xaml
    /// </summary>
    public partial class register : Window
    {
        /// <summary>
        /// Kept as a string and only converted to an int at save time; Cancel passes it on to the
        /// phonebook unchanged.
        /// </summary>
        public string _PasseduserID = string.Empty;   //PASSED VARIABLE FOR USER ID
        public register(string userID)
        {
            InitializeComponent();
            _PasseduserID = userID;   //STORE PASSED USER ID FOR CURRENT USER
        }
       
        //CLEAR ALL FIELDS 
        #region clearTextBoxes

        public void clearTextBoxes()
        {
            // Focus moves to the name box first, so the cursor is ready for the next contact once
            // every field is blank.
            txtName.Focus();
            txtEmail.Text = "";
            txtFax.Text = "";
            txtStreet.Text = "";
            txtCity.Text = "";
            txtCode.Text = "";
            txtCell.Text = "";
            txtName.Text = "";
            txtSurname.Text = "";
            txtPhoneWork.Text = "";
            txtPhoneHome.Text = "";
            txtWebPage.Text = "";
            radBusiness.IsChecked = false;
            radFamily.IsChecked = false;
            radFriends.IsChecked = false;
        }

        #endregion clearTextBoxes

        #region ADD NEW CONTACT
        /// <summary>
        /// The caller has already chosen the category. The radio check here only decides whether to
        /// ask first. With none checked, the caller passes "Other", and answering No returns
        /// without saving and keeps what was typed.
        /// </summary>
        private void addNewContact(string catagory)
        {
            if ((radBusiness.IsChecked == false) && (radFamily.IsChecked == false) && (radFriends.IsChecked == false))
            {
                //check result of MSGBOX for yes
                if (MessageBox.Show("You did not select catagory of contact.\n are you sure you want to continue? ", "Deleting record...", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    //BUSINESS LAYER METHOD FOR ADDING NEW CONTACT
                    DataAccesLayer.BusinessLayer _businessLayer = new DataAccesLayer.BusinessLayer();
                    //Insert new contact
                    _businessLayer.addNewContact(Convert.ToInt32(_PasseduserID), txtName.Text, txtSurname.Text, txtPhoneWork.Text, txtPhoneHome.Text, txtCell.Text, txtWebPage.Text, txtEmail.Text, txtFax.Text, txtStreet.Text, txtCity.Text, txtCode.Text, catagory);
                    // Clearing comes after the save call returns, so the success message appears
                    // over an empty form.
                    clearTextBoxes(); 
                    System.Windows.MessageBox.Show("Contact saved successfully", "Quickphonebook:Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            else
            {
                //BUSINESS LAYER METHOD FOR ADDING NEW CONTACT
                DataAccesLayer.BusinessLayer _businessLayer = new DataAccesLayer.BusinessLayer();
                //Insert new contact
                _businessLayer.addNewContact(Convert.ToInt32(_PasseduserID), txtName.Text, txtSurname.Text, txtPhoneWork.Text, txtPhoneHome.Text, txtCell.Text, txtWebPage.Text, txtEmail.Text, txtFax.Text, txtStreet.Text, txtCity.Text, txtCode.Text, catagory);
                clearTextBoxes();
                System.Windows.MessageBox.Show("Contact saved successfully", "Quickphonebook:Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);

            }
         }
        #endregion ADD NEW CONTACT

        #region EVENTS
        private void btnAddNew_Click(object sender, RoutedEventArgs e)
        {

            // Any exception thrown while saving ends the click with its message and leaves the
            // fields filled. For example, Convert.ToInt32 throws on a user ID that is not a
            // number.
            try
            {
                string catagory;
                // The buttons are tested in the order Business, Family, Friends, and the first
                // checked one wins. Unchecked buttons give false and an unset one gives null, so
                // neither counts as selected.
                if (radBusiness.IsChecked == true)
                {
                    catagory = "Business";
                    addNewContact( catagory );
                }
                else if (radFamily.IsChecked == true)
                {
                    catagory = "Family";
                    addNewContact(catagory);
                }
                else if (radFriends.IsChecked == true)
                {
                    catagory = "Friends";
                    addNewContact(catagory);
                }
                else
                {
                    catagory = "Other";
                    addNewContact(catagory);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Quickphonebook:Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
                
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // The phonebook gets the same ID string, so it opens for the same user. This window is
            // hidden rather than closed, and ShowDialog blocks this handler until the phonebook
            // closes.
            QuickPhonebook.Phonebook pb = new QuickPhonebook.Phonebook(_PasseduserID);
            this.Hide();
            pb.ShowDialog();
        }

        #endregion EVENTS

    }
}
