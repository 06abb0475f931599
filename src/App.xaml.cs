/*
 * WPF application class whose constructor does nothing beyond base construction.
 */
using System.Windows;

namespace guncellemeprg_v2 {
    
    
    /// <summary>
    /// App
    /// </summary>
    public partial class App : System.Windows.Application {
        
        public App() {
        }
    }
}
