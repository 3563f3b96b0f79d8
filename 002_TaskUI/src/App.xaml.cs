namespace TaskUI
{
    using System.Windows;
    using Common.Controller;
    
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
    }
}
