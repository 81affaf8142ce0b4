using System.Threading.Tasks;
using System.Windows;
using BririLor;

namespace BriveTec
{
    /// <summary>
    /// The program's window: the login bar and, once logged in, the screens. Its DataContext is the
    /// App resource "Space".
    /// </summary>
    public partial class MainWindow : Window
    {
        private Workspace Space { get { return DataContext as Workspace; } }

        public MainWindow()
        {
            // A remembered user (User.xml) fills the login before its fields bind.
            UserXML user = UserXML.LoadFromXml();
            bool remembered = user != null && user.Remember == "on";
            if (remembered)
            {
                App._Space._Name = user.Name;
                App._Space._Remember = true;
            }

            InitializeComponent();

            if (remembered)
                PasswordBox.Password = user.Password;
        }

        private void LoginBtn_Click(object sender, RoutedEventArgs e)
        {
            if (Space._LogedIn)
            {
                LoginHelper.Logout(this, Space);
                NameBox.Clear();
                PasswordBox.Clear();
            }
            else
            {
                Space._Passsword = PasswordBox.Password;
                LoginAsync(Space);
            }
        }

        public async void LoginAsync(Workspace Space)
        {
            var t = Task<bool>.Factory.StartNew(() => { return Space.Login(); });
            LoginBtn.IsEnabled = false;
            try
            {
                if (await t)
                {
                    if (Space._Remember)
                        LoginHelper.SaveUserXml(Space);
                    else
                        new UserXML().SaveToXml(); // Remember not "on": no remembered user at the next start
                    Space.LoadAppsAsync();
                }
            }
            finally
            {
                LoginBtn.IsEnabled = true;
            }
        }
    }
}
