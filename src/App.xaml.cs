/*
 * At startup, builds a window whose content is a new MainPage, assigns it as MainWindow and shows
 * it.
 */
using System.Windows;

namespace DravoRia.OrgChart
{
    public partial class App : Application
    {
        /// <summary>
        /// 启动时打开显示 MainPage 的主窗口
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            MainWindow = new Window() { Content = new MainPage() };
            MainWindow.Show();
        }
    }
}
