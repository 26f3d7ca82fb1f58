namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for LoaderForm.xaml
    /// </summary>
    public partial class LoaderForm
    {
        public MainWindow _mainWindow;

        public LoaderForm(MainWindow mainWindow)
        {
            this.InitializeComponent();
        }
    }
}
