using System.Windows;
using DataAccesLayer;
using System.Data;
using System.Windows.Media;

namespace QuickPhoneBook
{
    /// <summary>
    /// Interaction logic for signin.xaml
    /// </summary>
    public partial class signin : Window
    {
        public signin()
        {
            InitializeComponent();
            txtUsername.Focus();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            MainWindow main = new MainWindow();
            this.Hide();
            main.ShowDialog();
        }

        /// <summary>
        /// The user name is the first name that Register saved as _username. The phonebook opens
        /// with the userID of the row whose user name and password both match.
        /// </summary>
        private void btnSignin_Click(object sender, RoutedEventArgs e)
        {
            if (txtUsername.Text.Equals(""))
            {
                txtUsername.BorderBrush = Brushes.Red;
                txtUsername.Focus();
            }
            else if (txtPassword.Password.Equals(""))
            {
                txtPassword.BorderBrush = Brushes.Red;
                txtPassword.Focus();
            }
            else
            {
                BusinessLayer bl = new BusinessLayer();
                DataTable dtResult = bl.getAuthentication();

                foreach (DataRow row in dtResult.Rows)
                {
                    if (txtUsername.Text == row["_username"].ToString() && txtPassword.Password == row["_password"].ToString())
                    {
                        QuickPhonebook.Phonebook pb = new QuickPhonebook.Phonebook(row["userID"].ToString());
                        this.Hide();
                        pb.ShowDialog();
                        return;
                    }
                }

                MessageBox.Show("User name or password is wrong", "Quickphonebook:Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
