/*
 * Saves a working folder and a chosen edition to a fixed text file. Checking a radio button stores
 * that button's Name in versiyon. The click handler saves, confirms and closes only when both the
 * folder text and versiyon are set, and otherwise shows a prompt.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace guncellemeprg_v2 {
    
    
    /// <summary>
    /// Window1
    /// </summary>
    public partial class Window1 : System.Windows.Window {
        
        /// <summary>
        /// Stays empty until a radio button is checked, which blocks saving.
        /// </summary>
        private string versiyon = "";
        
        public Window1() {
            InitializeComponent();
        }
        
        private void Button_Click(object sender, RoutedEventArgs e) {
            // Folder is checked first, so with both missing only the folder prompt appears.
            if (klasortxt.Text != "") {
                if (versiyon != "") {
                    // Replaces any existing file. The file holds the edition name, a bare "\n",
                    // then the folder text.
                    StreamWriter d = new StreamWriter("c:\\\\prg1\\\\versiyon.txt");
                    d.Write(versiyon);
                    d.Write("\n");
                    d.Write(klasortxt.Text);
                    d.Close();
                    MessageBox.Show("BİLGİLER KAYDEDİLDİ", "Bilgilendirme", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    Close();
                } else {
                    MessageBox.Show("Lütfen Versiyon Seçiniz");
                }
            } else {
                MessageBox.Show("Lütfen çalışma klasörünü belirtiniz");
            }
        }
        
        private void Window_Loaded(object sender, RoutedEventArgs e) {
        }
        
        /// <summary>
        /// The control's own Name becomes the saved edition value.
        /// </summary>
        private void zirai6_Checked(object sender, RoutedEventArgs e) {
            RadioButton b = sender as RadioButton;
            versiyon = b.Name;
        }
    }
}
