/*
 * Registers a new user after checking the form in a fixed order. The first empty field, from name
 * down to answer, gets a red border and focus, and the click stops there. Next the two passwords
 * must match, and then the ID number must not equal that of any existing user. Only then are the
 * user record and the credentials added and the form cleared. Cancel hides this window and opens
 * MainWindow modally.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DataAccesLayer;
using System.Data;
using System.Windows.Media;

namespace QuickPhoneBook
{
    /// <summary>
    /// Interaction logic for Register.xaml
    /// </summary>
    public partial class Register : Window
    {
        
        public Register()
        {
            InitializeComponent();
            // Puts the cursor in the first field of the validation order.
            txtName.Focus();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            MainWindow main = new MainWindow();
            this.Hide();
            main.ShowDialog();
        }

        public void clearTextboxes() 
        {
            txtName.Text = "";
            txtSurname.Text = "";
            txtIDNumber.Text = "";
            txtPassword.Password = "";
            txtRePassword.Password = "";
            txtQuestn.Text = "";
            txtAnswer.Text = "";

        }

        private void btnGoRegister_Click(object sender, RoutedEventArgs e) {
            // Only one field is marked per click; the rest are checked on later clicks once this
            // one is filled.
            if (txtName.Text.Equals("")) {
                txtName.BorderBrush = Brushes.Red;
                txtName.Focus();
            }
            else if (txtSurname.Text.Equals("")) {
                txtSurname.BorderBrush = Brushes.Red;
                txtSurname.Focus();
            }
            else if (txtIDNumber.Text.Equals(""))
            {
                txtIDNumber.BorderBrush = Brushes.Red;
                txtIDNumber.Focus();
            }
            else if (txtPassword.Password.Equals(""))
            {
                txtPassword.BorderBrush = Brushes.Red;
                txtPassword.Focus();
            }
            else if (txtRePassword.Password.Equals(""))
            {
                txtRePassword.BorderBrush = Brushes.Red;
                txtRePassword.Focus();
            }
            else if (txtQuestn.Text.Equals(""))
            {
                txtQuestn.BorderBrush = Brushes.Red;
                txtQuestn.Focus();
            }
            else if (txtAnswer.Text.Equals(""))
            {
                txtAnswer.BorderBrush = Brushes.Red;
                txtAnswer.Focus();
            }
            else if (txtPassword.Password != txtRePassword.Password)
            {
                MessageBox.Show("Password fields are not matching", "Quickphonebook:Error", MessageBoxButton.OK, MessageBoxImage.Error);
                txtRePassword.BorderBrush = Brushes.Red;
                txtPassword.BorderBrush = Brushes.Red;

            }

            else
            {
                BusinessLayer bl = new BusinessLayer();
                // All users are fetched and compared in memory as exact strings, so "123" and "
                // 123" count as different IDs.
                DataTable dtResult = bl.getUserDetails();
                bool boolID = false;


                foreach (DataRow row in dtResult.Rows)
                {
                    if (txtIDNumber.Text == row["IDNumber"].ToString())
                    {
                        MessageBox.Show("Oops! user with same ID Number already exist", "Quickphonebook:Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        // Clears the duplicate ID. The loop continues, so each matching row shows
                        // the message again.
                        txtIDNumber.Text = "";
                        boolID = true;
                    }
                }
                if (boolID == false)
                {
                    // The user record is added before the credentials. The credentials call gets
                    // the name and password but not the ID number.
                    bl.addNewUser(txtName.Text, txtSurname.Text, txtQuestn.Text, txtAnswer.Text, txtIDNumber.Text);
                    bl.addNewUserCredantials(txtName.Text, txtPassword.Password);

                    MessageBox.Show("User registered successfully", "Quickphonebook:Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);

                    
                    // The window stays open and empty after a successful registration, ready for
                    // another entry.
                    clearTextboxes();
                }
             

               
                
            }

        }

       

        
    }
}
