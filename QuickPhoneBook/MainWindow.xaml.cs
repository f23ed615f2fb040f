using System.Windows;

namespace QuickPhoneBook
{
    #region A tale of two windows
    /* 
     * the main window of the application. it allows the user to opt for sign in, registration or feedback.
     * regeistration and feedback actions are performed on a separate window as user must concentrate and focus while doing work
     */ 
    #endregion

    #region MAIN WINDOW	

    public partial class MainWindow : System.Windows.Window
    {
        #region MAIN WINDOW CONTRUCTOR
        public MainWindow()
        {
            InitializeComponent();
        }

        #endregion


        #region EVENTS
        private void btnGoSignin_Click(object sender, RoutedEventArgs e)
        {
            // Each button hides the start screen before opening its window modally. Nothing here
            // shows the start screen again once that window closes.
            signin signin = new signin();
            this.Hide();
            signin.ShowDialog();
            
        }

        private void btnGoRegister_Click(object sender, RoutedEventArgs e)
        {
            Register signup = new Register();
            this.Hide();
            signup.ShowDialog();
        }
        private void btnFeedback_Click(object sender, RoutedEventArgs e)
        {
            Feedback feedback = new Feedback();
            this.Hide();
            feedback.ShowDialog();
        }
        #endregion EVENTS
    }

    #endregion MAIN WINDOW
}
