/*
 * Saves a free-text comment through BusinessLayer.addFeedback, then confirms with a message box
 * and clears the box. Empty text is not saved: the box turns red and takes focus instead. Cancel
 * hides this window and opens a new MainWindow modally.
 */
using System.Windows;
using DataAccesLayer;
using System.Windows.Media;

namespace QuickPhoneBook
{
    /// <summary>
    /// Interaction logic for Feedback.xaml
    /// </summary>
    public partial class Feedback : Window
    {
        public Feedback()
        {
            InitializeComponent();
            txtFeedback.Focus();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            MainWindow main = new MainWindow();
            this.Hide();
            // ShowDialog blocks this handler until the new main window closes. This window stays
            // hidden rather than closed.
            main.ShowDialog();
        }

        private void btnSend_Click(object sender, RoutedEventArgs e)
        {
            if (txtFeedback.Text.Equals(""))
            {
                txtFeedback.BorderBrush = Brushes.Red;
                txtFeedback.Focus();
            }
            else
            {
                BusinessLayer bl = new BusinessLayer();
                bl.addFeedback(txtFeedback.Text);
                MessageBox.Show("Feedback sent successfully", "Quickphonebook:Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                // With the box empty again, pressing Send a second time turns it red instead of
                // storing the same comment again.
                txtFeedback.Text = "";
            }
        }
    }
}
