/*
 * Runs a self-update window for an installed program: at load it reads a version key and install
 * folder name from a local settings file, stamps the installed executable's last-write date, and
 * downloads a version list whose lines hold the latest release text per key. Pressing the update
 * button compares those two dates and starts a chain of asynchronous WebClient downloads, each
 * completion handler unhooking itself, checking for errors and starting the next client. In the
 * chain for a newer release, the last handler calls guncelle, which runs an external archiver to
 * unpack the downloaded archive into the install folder. The labels versiyonlbl and klasorlbl hold
 * the shared state that every step reads, so versiyonkontrol must fill them before anything else
 * runs. Two further buttons each download a helper executable and launch it.
 */
using System;
using System.Printing;
using System.Printing.IndexedProperties;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Net;
using System.Net.Mail;


using System.Net.Sockets;
using System.Net.NetworkInformation;


namespace guncellemeprg_v2
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Set to 1 by Button_Click when it finds the blocking process running, and reset to 0 at
        /// the end of every click so the next click checks again.
        /// </summary>
        int prgdurum = 0;
        Point location = new Point(170, 61);

        /// <summary>
        /// Downloads the version list at load and the main archive in Button_Click; every handler
        /// in this class runs on the UI thread because WebClient raises its completion events on
        /// the thread that started the download.
        /// </summary>
        WebClient web = new WebClient();
        /// <summary>
        /// Second step of both update chains: downloads the gurcom_tbs.exe file.
        /// </summary>
        WebClient web2 = new WebClient();
        /// <summary>
        /// Final step of both update chains: downloads the gurcom_hbt.exe file, whose completion
        /// decides whether extraction runs.
        /// </summary>
        WebClient web3 = new WebClient();
        /// <summary>
        /// Used only by Button_Click_1 for the onlinedestek.exe download.
        /// </summary>
        WebClient web4 = new WebClient();
        /// <summary>
        /// Used only by Button_Click_2 for the AnyDesk.exe download.
        /// </summary>
        WebClient web5 = new WebClient();
        WebClient resim1 = new WebClient();
        WebClient resim2 = new WebClient();
        WebClient resim3 = new WebClient();
        WebClient resim4 = new WebClient();
        /// <summary>
        /// Guard flags: 1 while the matching helper download is in flight, so a second click before
        /// completion is ignored.
        /// </summary>
        int onlineactiklandi = 0;
        int anyactiklandi = 0;
        public MainWindow()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Extracts the downloaded archive whose name matches the version key into
        /// c:\&lt;folder&gt;, after deleting the folder's gurcom.exe. Every branch differs only in
        /// the archive name: for example key "zirai7" unpacks gurcom7.rar and "tic3" unpacks
        /// tic3.rar. The archiver's "e" command extracts without stored paths, so all files land
        /// directly in the folder. A key matched by no branch still deletes gurcom.exe but extracts
        /// nothing and reports nothing.
        /// </summary>
        private void guncelle()
        {
            // rar dosyasının içindeki bütün dosyalar aktarılıyor
            File.Delete(@"c:\\" + klasorlbl.Content.ToString() + @"\gurcom.exe");
            if (versiyonlbl.Content.ToString() == "karekod")
            {
                // WaitForExit blocks the UI thread until the archiver ends, so the window does not
                // respond during extraction.
                Process compiler = new Process();
                compiler.StartInfo = new ProcessStartInfo(@"Winrar.exe", @"e ""c:\" + klasorlbl.Content.ToString() + @"\karekodprg.rar""  ""c:\" + klasorlbl.Content.ToString() + @"""");
                compiler.Start();
                compiler.WaitForExit();
                // A nonzero exit code is treated as failure; the report label then keeps whatever
                // it showed before.
                if (compiler.ExitCode != 0) { MessageBox.Show("GÜNCELLEME İŞLEMİ BAŞARISIZ", "HATA MESAJI", MessageBoxButton.OK, MessageBoxImage.Error); return; }
                islemraporlbl.Content = "GÜNCELLEME İŞLEMİ TAMAMLANDI";
                MessageBox.Show("GÜNCELLEME İŞLEMİ TAMAMLANDI", "BİLGİ MESAJI", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else if (versiyonlbl.Content.ToString() == "karekodtoptan")
            {
                Process compiler = new Process();
                compiler.StartInfo = new ProcessStartInfo(@"Winrar.exe", @"e ""c:\" + klasorlbl.Content.ToString() + @"\karekodtoptan.rar""  ""c:\" + klasorlbl.Content.ToString() + @"""");
                compiler.Start();
                compiler.WaitForExit();
                if (compiler.ExitCode != 0) { MessageBox.Show("GÜNCELLEME İŞLEMİ BAŞARISIZ", "HATA MESAJI", MessageBoxButton.OK, MessageBoxImage.Error); return; }
                islemraporlbl.Content = "GÜNCELLEME İŞLEMİ TAMAMLANDI";
                MessageBox.Show("GÜNCELLEME İŞLEMİ TAMAMLANDI", "BİLGİ MESAJI", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else if (versiyonlbl.Content.ToString() == "karekodtoptan2")
            {
                Process compiler = new Process();
                compiler.StartInfo = new ProcessStartInfo(@"Winrar.exe", @"e ""c:\" + klasorlbl.Content.ToString() + @"\karekodtoptan2.rar""  ""c:\" + klasorlbl.Content.ToString() + @"""");
                compiler.Start();
                compiler.WaitForExit();
                if (compiler.ExitCode != 0) { MessageBox.Show("GÜNCELLEME İŞLEMİ BAŞARISIZ", "HATA MESAJI", MessageBoxButton.OK, MessageBoxImage.Error); return; }
                islemraporlbl.Content = "GÜNCELLEME İŞLEMİ TAMAMLANDI";
                MessageBox.Show("GÜNCELLEME İŞLEMİ TAMAMLANDI", "BİLGİ MESAJI", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else if (versiyonlbl.Content.ToString() == "zirai6")
            {
                Process compiler = new Process();
                compiler.StartInfo = new ProcessStartInfo(@"Winrar.exe", @"e ""c:\" + klasorlbl.Content.ToString() + @"\gurcom6.rar""  ""c:\" + klasorlbl.Content.ToString() + @"""");
                compiler.Start();
                compiler.WaitForExit();
                if (compiler.ExitCode != 0) { MessageBox.Show("GÜNCELLEME İŞLEMİ BAŞARISIZ", "HATA MESAJI", MessageBoxButton.OK, MessageBoxImage.Error); return; }
                islemraporlbl.Content = "GÜNCELLEME İŞLEMİ TAMAMLANDI";
                MessageBox.Show("GÜNCELLEME İŞLEMİ TAMAMLANDI", "BİLGİ MESAJI", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else if (versiyonlbl.Content.ToString() == "zirai7")
            {
                Process compiler = new Process();
                compiler.StartInfo = new ProcessStartInfo(@"Winrar.exe", @"e ""c:\" + klasorlbl.Content.ToString() + @"\gurcom7.rar""  ""c:\" + klasorlbl.Content.ToString() + @"""");
                compiler.Start();
                compiler.WaitForExit();
                if (compiler.ExitCode != 0) { MessageBox.Show("GÜNCELLEME İŞLEMİ BAŞARISIZ", "HATA MESAJI", MessageBoxButton.OK, MessageBoxImage.Error); return; }
                islemraporlbl.Content = "GÜNCELLEME İŞLEMİ TAMAMLANDI";
                MessageBox.Show("GÜNCELLEME İŞLEMİ TAMAMLANDI", "BİLGİ MESAJI", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else if (versiyonlbl.Content.ToString() == "zirai8")
            {
                Process compiler = new Process();
                compiler.StartInfo = new ProcessStartInfo(@"Winrar.exe", @"e ""c:\" + klasorlbl.Content.ToString() + @"\gurcom8.rar""  ""c:\" + klasorlbl.Content.ToString() + @"""");
                compiler.Start();
                compiler.WaitForExit();
                if (compiler.ExitCode != 0) { MessageBox.Show("GÜNCELLEME İŞLEMİ BAŞARISIZ", "HATA MESAJI", MessageBoxButton.OK, MessageBoxImage.Error); return; }
                islemraporlbl.Content = "GÜNCELLEME İŞLEMİ TAMAMLANDI";
                MessageBox.Show("GÜNCELLEME İŞLEMİ TAMAMLANDI", "BİLGİ MESAJI", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else if (versiyonlbl.Content.ToString() == "tic3")
            {
                Process compiler = new Process();
                compiler.StartInfo = new ProcessStartInfo(@"Winrar.exe", @"e ""c:\" + klasorlbl.Content.ToString() + @"\tic3.rar""  ""c:\" + klasorlbl.Content.ToString() + @"""");
                compiler.Start();
                compiler.WaitForExit();
                if (compiler.ExitCode != 0) { MessageBox.Show("GÜNCELLEME İŞLEMİ BAŞARISIZ", "HATA MESAJI", MessageBoxButton.OK, MessageBoxImage.Error); return; }
                islemraporlbl.Content = "GÜNCELLEME İŞLEMİ TAMAMLANDI";
                MessageBox.Show("GÜNCELLEME İŞLEMİ TAMAMLANDI", "BİLGİ MESAJI", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else if (versiyonlbl.Content.ToString() == "tic4")
            {
                Process compiler = new Process();
                compiler.StartInfo = new ProcessStartInfo(@"Winrar.exe", @"e ""c:\" + klasorlbl.Content.ToString() + @"\tic4.rar""  ""c:\" + klasorlbl.Content.ToString() + @"""");
                compiler.Start();
                compiler.WaitForExit();
                if (compiler.ExitCode != 0) { MessageBox.Show("GÜNCELLEME İŞLEMİ BAŞARISIZ", "HATA MESAJI", MessageBoxButton.OK, MessageBoxImage.Error); return; }
                islemraporlbl.Content = "GÜNCELLEME İŞLEMİ TAMAMLANDI";
                MessageBox.Show("GÜNCELLEME İŞLEMİ TAMAMLANDI", "BİLGİ MESAJI", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else if (versiyonlbl.Content.ToString() == "tic2")
            {
                Process compiler = new Process();
                compiler.StartInfo = new ProcessStartInfo(@"Winrar.exe", @"e ""c:\" + klasorlbl.Content.ToString() + @"\tic2.rar""  ""c:\" + klasorlbl.Content.ToString() + @"""");
                compiler.Start();
                compiler.WaitForExit();
                if (compiler.ExitCode != 0) { MessageBox.Show("GÜNCELLEME İŞLEMİ BAŞARISIZ", "HATA MESAJI", MessageBoxButton.OK, MessageBoxImage.Error); return; }
                islemraporlbl.Content = "GÜNCELLEME İŞLEMİ TAMAMLANDI";
                MessageBox.Show("GÜNCELLEME İŞLEMİ TAMAMLANDI", "BİLGİ MESAJI", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else if (versiyonlbl.Content.ToString()=="market3")
            {
                Process compiler = new Process();
                compiler.StartInfo = new ProcessStartInfo(@"Winrar.exe", @"e ""c:\" + klasorlbl.Content.ToString() + @"\market3.rar""  ""c:\" + klasorlbl.Content.ToString() + @"""");
                compiler.Start();
                compiler.WaitForExit();
                if (compiler.ExitCode != 0) { MessageBox.Show("GÜNCELLEME İŞLEMİ BAŞARISIZ", "HATA MESAJI", MessageBoxButton.OK, MessageBoxImage.Error); return; }
                islemraporlbl.Content = "GÜNCELLEME İŞLEMİ TAMAMLANDI";
                MessageBox.Show("GÜNCELLEME İŞLEMİ TAMAMLANDI", "BİLGİ MESAJI", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else if (versiyonlbl.Content.ToString() == "market4")
            {
                Process compiler = new Process();
                compiler.StartInfo = new ProcessStartInfo(@"Winrar.exe", @"e ""c:\" + klasorlbl.Content.ToString() + @"\market4.rar""  ""c:\" + klasorlbl.Content.ToString() + @"""");
                compiler.Start();
                compiler.WaitForExit();
                if (compiler.ExitCode != 0) { MessageBox.Show("GÜNCELLEME İŞLEMİ BAŞARISIZ", "HATA MESAJI", MessageBoxButton.OK, MessageBoxImage.Error); return; }
                islemraporlbl.Content = "GÜNCELLEME İŞLEMİ TAMAMLANDI";
                MessageBox.Show("GÜNCELLEME İŞLEMİ TAMAMLANDI", "BİLGİ MESAJI", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else if (versiyonlbl.Content.ToString() == "rest")
            {
                Process compiler = new Process();
                compiler.StartInfo = new ProcessStartInfo(@"Winrar.exe", @"e ""c:\" + klasorlbl.Content.ToString() + @"\rest.rar""  ""c:\" + klasorlbl.Content.ToString() + @"""");
                compiler.Start();
                compiler.WaitForExit();
                if (compiler.ExitCode != 0) { MessageBox.Show("GÜNCELLEME İŞLEMİ BAŞARISIZ", "HATA MESAJI", MessageBoxButton.OK, MessageBoxImage.Error); return; }
                islemraporlbl.Content = "GÜNCELLEME İŞLEMİ TAMAMLANDI";
                MessageBox.Show("GÜNCELLEME İŞLEMİ TAMAMLANDI", "BİLGİ MESAJI", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }



        }
        /// <summary>
        /// Completion of web's archive download for the karekod and zirai keys: hands off to web2
        /// for the tbs executable, and hbtguncelle then continues the chain.
        /// </summary>
        private void tbsguncelle(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // Unhooking first keeps these handlers from piling up on web when the update button is
            // pressed again later.
            web.DownloadFileCompleted -= tbsguncelle;
            web.DownloadProgressChanged -= Web2_DownloadProgressChanged;
            // On a failed download the chain stops here, so neither later file is fetched and
            // nothing is extracted.
            if (e.Error != null) { islemraporlbl.Content = "İNDİRME İŞLEMİ BAŞARISIZ"; return; }
            // Removes the downloaded version list; File.Delete does nothing when the file is
            // already absent.
            File.Delete(@"C:\\prg1\\guncelleme.txt");
            web2.DownloadFileCompleted += hbtguncelle;
            web2.DownloadProgressChanged += Web2_DownloadProgressChanged;
            Uri gecici = new Uri("http://updates.example/downloads/evvotia_tbs.exe");
            web2.DownloadFileAsync(gecici, @"C:\" + klasorlbl.Content + @"\gurcom_tbs.exe");
            // Set after the download starts; the first progress event replaces it with the real
            // percentage.
            progressBar1.Value = 50;
        }
        /// <summary>
        /// Subscribed on web for the tic, market and rest keys and on web2 from tbsguncelle, so it
        /// unhooks from whichever client raised it via sender instead of a fixed field.
        /// </summary>
        private void hbtguncelle(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            ((WebClient)sender).DownloadFileCompleted -= hbtguncelle;
            ((WebClient)sender).DownloadProgressChanged -= Web2_DownloadProgressChanged;
            if (e.Error != null) { islemraporlbl.Content = "İNDİRME İŞLEMİ BAŞARISIZ"; return; }
            // No progress handler is attached to web3 on this path, so the bar keeps its last
            // value during the hbt download.
            web3.DownloadFileCompleted += indirmebittimsj;
            Uri gecici = new Uri("http://updates.example/downloads/evvotia_hbt.exe");
            web3.DownloadFileAsync(gecici, @"C:\" + klasorlbl.Content + @"\gurcom_hbt.exe");
        }
        /// <summary>
        /// Start of the refresh-only chain used when no newer release exists: web2 fetches the tbs
        /// file, hbtguncelle1 then the hbt file, and indirmebittimsj1 ends without extracting
        /// anything.
        /// </summary>
        private void tbsguncelle1()
        {
            File.Delete(@"C:\\prg1\\guncelleme.txt");
            web2.DownloadFileCompleted += hbtguncelle1;
            web2.DownloadProgressChanged += Web2_DownloadProgressChanged;
            Uri gecici = new Uri("http://updates.example/downloads/evvotia_tbs.exe");
            web2.DownloadFileAsync(gecici, @"C:\" + klasorlbl.Content + @"\gurcom_tbs.exe");
        }
        
        
        
        /// <summary>
        /// Shared progress handler for every client. UserState is null because no token is passed
        /// to DownloadFileAsync, so the first slot prints empty. Dividing by 1048.576 and then by
        /// 1000 equals dividing by 1,048,576, giving megabytes: 5,242,880 bytes shows as 5.00. When
        /// the server sends no length, TotalBytesToReceive is -1 and the total shows as -0.00.
        /// </summary>
        private void Web2_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            labelprogres.Text = string.Format("{0}    {1} / {2} MB. {3} % tamamlandı...",
            e.UserState, (Convert.ToDouble(e.BytesReceived) / 1048.576 / 1000).ToString("0.00"),
            (Convert.ToDouble(e.TotalBytesToReceive) / 1048.576 / 1000).ToString("0.00"),
            e.ProgressPercentage);
            progressBar1.Value = e.ProgressPercentage;
        }
        /// <summary>
        /// Refresh-only counterpart of hbtguncelle; it always runs on web2, so it unhooks from that
        /// field directly.
        /// </summary>
        private void hbtguncelle1(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            web2.DownloadFileCompleted -= hbtguncelle1;
            web2.DownloadProgressChanged -= Web2_DownloadProgressChanged;
            if (e.Error != null) { islemraporlbl.Content = "İNDİRME İŞLEMİ BAŞARISIZ"; return; }
            web3.DownloadFileCompleted += indirmebittimsj1;
            web3.DownloadProgressChanged += Web2_DownloadProgressChanged;
            Uri gecici = new Uri("http://updates.example/downloads/evvotia_hbt.exe");
            web3.DownloadFileAsync(gecici, @"C:\" + klasorlbl.Content + @"\gurcom_hbt.exe");
           
        }
        /// <summary>
        /// Ends the refresh-only chain: only reports completion, because nothing was downloaded to
        /// extract.
        /// </summary>
        private void indirmebittimsj1(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            web3.DownloadFileCompleted -= indirmebittimsj1;
            web3.DownloadProgressChanged -= Web2_DownloadProgressChanged;
            if (e.Error != null) { islemraporlbl.Content = "İNDİRME İŞLEMİ BAŞARISIZ"; return; }
            islemraporlbl.Content = "İndirme işlemi bitti.";
        }
        /// <summary>
        /// Ends the update chain. guncelle runs only if all three downloads succeeded, and its own
        /// messages come before the final status text below.
        /// </summary>
        private void indirmebittimsj(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            web3.DownloadFileCompleted -= indirmebittimsj;
            if (e.Error != null) { islemraporlbl.Content = "İNDİRME İŞLEMİ BAŞARISIZ"; return; }
            guncelle();
            // Overwrites the status guncelle set on success, so the label ends on this text
            // whether extraction succeeded or not.
            islemraporlbl.Content = "İndirme işlemi bitti.";
        }
        /// <summary>
        /// Loops until c:\prg1\versiyon.txt yields a version key on its first line and a folder
        /// name on its second. Each failed attempt hides this window, shows Window1 modally, shows
        /// this window again and rereads the file, so loading does not continue until the file is
        /// usable.
        /// </summary>
        private void versiyonkontrol()
        {
            while (true)
            {
                try
                {
                    // A missing file or directory throws here and goes to the catch, which creates
                    // them before showing the dialog.
                    string[] lines = File.ReadAllLines(@"c:\\prg1\\versiyon.txt");

                    if (lines.Length != 0)
                    {

                        // A file with exactly one line passes the length check but lines[1] throws
                        // IndexOutOfRangeException, which the catch handles like a missing file.
                        versiyonlbl.Content = lines[0]; klasorlbl.Content = lines[1];

                    }
                    else
                    {
                        // An empty file leads here: the dialog is shown without calling olus,
                        // since the file already exists.
                        Hide();
                        Window1 frmfilebaglan = new Window1();
                        frmfilebaglan.ShowDialog();

                        
                        Show();
                        continue;
                    }



                }
                catch
                {
                    olus();
                    Hide();
                    Window1 frmfilebaglan = new Window1();
                    frmfilebaglan.ShowDialog();

                     
                    Show();
                    continue;
                }
                break;
            }
        }
       
        /// <summary>
        /// Creates c:\prg1 and an empty versiyon.txt. OpenOrCreate keeps an existing file's content
        /// instead of truncating it. Every exception is swallowed, so a failure shows up only as
        /// the next read failing again.
        /// </summary>
        private void olus()
        {
            try
            {
                System.IO.Directory.CreateDirectory(@"c:\\\\prg1");
                System.IO.FileStream f = new System.IO.FileStream(@"c:\\\\prg1\\\\versiyon.txt", System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write);
                f.Close();
            }
            catch
            { }
        }
        /// <summary>
        /// Load sequence: the update button stays disabled until kontrol finishes after the version
        /// list arrives, so Button_Click never runs against an empty label1.
        /// </summary>
        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {

            
            guncellemebtn.IsEnabled = false;
            // Must run first, since the path below and the later downloads depend on klasorlbl.
            versiyonkontrol();
            // FileInfo does not throw for a missing file; its LastWriteTime then reports the
            // default file-time date instead.
            FileInfo info2 = new FileInfo(@"c:\" + klasorlbl.Content + @"\gurcom.exe");
            // The installed date is kept as year-month-day text, and Button_Click later parses it
            // back with Convert.ToDateTime.
            label2.Content = info2.LastWriteTime.ToString("yyyy-MM-dd");

            File.Delete(@"C:\\prg1\\guncelleme.txt");
            Uri gecici = new Uri("http://updates.example/downloads/guncelleme.txt");
            web.DownloadFileCompleted += Web_DownloadFileCompleted;
            web.DownloadFileAsync(gecici, @"C:\prg1\guncelleme.txt");



        }
        /// <summary>
        /// If the version list download fails, kontrol is never called and the update button stays
        /// disabled for this session.
        /// </summary>
        private void Web_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            web.DownloadFileCompleted -= Web_DownloadFileCompleted;
            if (e.Error != null) { islemraporlbl.Content = "İNDİRME İŞLEMİ BAŞARISIZ"; return; }

            kontrol();


        }
        /// <summary>
        /// Downloads onlinedestek.exe into the install folder and starts it when done; the flag
        /// makes repeated clicks harmless while the download runs.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            if (onlineactiklandi == 0)
            {

                onlineactiklandi = 1;
                progressBar1.Value = 0;
                web4.DownloadFileCompleted += onlineac;

                web4.DownloadProgressChanged += Web2_DownloadProgressChanged;
                // Placeholder value; progress events replace it as soon as bytes arrive.
                progressBar1.Value = 50;
                Uri gecici4 = new Uri("http://www.updates.example/downloads/onlinedestek.exe");
                web4.DownloadFileAsync(gecici4, @"C:\" + klasorlbl.Content + @"\onlinedestek.exe");
            }

        }
        /// <summary>
        /// The flag is cleared before the error check, so a failed download can be retried with
        /// another click.
        /// </summary>
        private void onlineac(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            web4.DownloadFileCompleted -= onlineac;
            web4.DownloadProgressChanged -= Web2_DownloadProgressChanged;
            onlineactiklandi = 0;
            if (e.Error != null) { islemraporlbl.Content = "İNDİRME İŞLEMİ BAŞARISIZ"; return; }
            Process.Start(@"C:\\" + klasorlbl.Content + @"\onlinedestek.exe");
        }
        /// <summary>
        /// Same download-and-launch pattern as Button_Click_1, for AnyDesk.exe on web5 with its own
        /// guard flag.
        /// </summary>
        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            if (anyactiklandi == 0)
            {

                anyactiklandi = 1;
                progressBar1.Value = 0;
                web5.DownloadFileCompleted += anydeskac;
                web5.DownloadProgressChanged += Web2_DownloadProgressChanged;
                // Both assignments run before control returns to the dispatcher, so the bar shows
                // 50 rather than 25.
                progressBar1.Value = 25;
                Uri gecici5 = new Uri("http://www.updates.example/downloads/AnyDesk.exe");
                progressBar1.Value = 50;
                web5.DownloadFileAsync(gecici5, @"C:\" + klasorlbl.Content + @"\AnyDesk.exe");
            }
        }
        /// <summary>
        /// Clears the guard before the error check, so a failed download can be retried.
        /// </summary>
        private void anydeskac(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            web5.DownloadFileCompleted -= anydeskac;
            web5.DownloadProgressChanged -= Web2_DownloadProgressChanged;
            anyactiklandi = 0;
            if (e.Error != null) { islemraporlbl.Content = "İNDİRME İŞLEMİ BAŞARISIZ"; return; }
            Process.Start(@"C:\\" + klasorlbl.Content + @"\AnyDesk.exe");
        }
        private void kontrol()
        {
            progressBar1.Value = 0;
            if (versiyonlbl.Content.ToString()=="karekod")
            {
                string[] lines = System.IO.File.ReadAllLines(@"c:\\prg1\\guncelleme.txt");

                // Each branch checks the length before indexing, so a short list leaves label1
                // unchanged instead of throwing.
                if (lines.Length != 0)
                {

                    label1.Content = (lines[0]);

                }
            }
            else if (versiyonlbl.Content.ToString() == "karekodtoptan")
            {
                string[] lines = System.IO.File.ReadAllLines(@"c:\\prg1\\guncelleme.txt");

                // For index n the test is Length > n: the karekodtoptan line needs at least two
                // lines in the file.
                if (lines.Length >1)
                {

                    label1.Content = (lines[1]);

                }
            }
            else if (versiyonlbl.Content.ToString() == "zirai6")
            {
                string[] lines = System.IO.File.ReadAllLines(@"c:\\prg1\\guncelleme.txt");

                if (lines.Length > 2)
                {

                    label1.Content = (lines[2]);

                }
            }
            else if (versiyonlbl.Content.ToString() == "zirai7")
            {
                string[] lines = System.IO.File.ReadAllLines(@"c:\\prg1\\guncelleme.txt");

                if (lines.Length > 3)
                {

                    label1.Content = (lines[3]);
                  
                }
            }
            else if (versiyonlbl.Content.ToString() == "zirai8")
            {
                string[] lines = System.IO.File.ReadAllLines(@"c:\\prg1\\guncelleme.txt");

                if (lines.Length > 4)
                {

                    label1.Content = (lines[4]);

                }
            }
            else if (versiyonlbl.Content.ToString() == "tic3")
            {
                string[] lines = System.IO.File.ReadAllLines(@"c:\\prg1\\guncelleme.txt");

                if (lines.Length > 5)
                {

                    label1.Content = (lines[5]);

                }
            }
            else if (versiyonlbl.Content.ToString() == "tic4")
            {
                string[] lines = System.IO.File.ReadAllLines(@"c:\\prg1\\guncelleme.txt");

                if (lines.Length > 6)
                {

                    label1.Content = (lines[6]);

                }
            }
            else if (versiyonlbl.Content.ToString() == "market3")
            {
                string[] lines = System.IO.File.ReadAllLines(@"c:\\prg1\\guncelleme.txt");

                if (lines.Length > 8)
                {

                    label1.Content = (lines[8]);

                }
            }
            else if (versiyonlbl.Content.ToString() == "market4")
            {
                string[] lines = System.IO.File.ReadAllLines(@"c:\\prg1\\guncelleme.txt");

                if (lines.Length > 9)
                {

                    label1.Content = (lines[9]);

                }
            }
            else if (versiyonlbl.Content.ToString() == "tic2")
            {
                string[] lines = System.IO.File.ReadAllLines(@"c:\\prg1\\guncelleme.txt");

                if (lines.Length > 13)
                {

                    label1.Content = (lines[13]);

                }
            }
            else if (versiyonlbl.Content.ToString() == "rest")
            {
                string[] lines = System.IO.File.ReadAllLines(@"c:\\prg1\\guncelleme.txt");

                if (lines.Length > 14)
                {

                    label1.Content = (lines[14]);

                }
            }
            else if (versiyonlbl.Content.ToString() == "karekodtoptan2")
            {
                string[] lines = System.IO.File.ReadAllLines(@"c:\\prg1\\guncelleme.txt");

                if (lines.Length > 15)
                {

                    label1.Content = (lines[15]);

                }
            }
            // Enabled even when the key matched no branch or the list was too short, in which case
            // label1 keeps its earlier content.
            guncellemebtn.IsEnabled = true;
        }
        /// <summary>
        /// Starts an update. It returns at once while any of the three chain clients is busy,
        /// refuses while the process named below is running, and otherwise picks between a full
        /// update and the refresh-only chain by comparing the two dates.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (web.IsBusy || web2.IsBusy || web3.IsBusy) return;

            Process[] pIdList;
            pIdList = Process.GetProcesses();

            // Checks all running processes and stops at the first whose name matches; prgdurum
            // carries the result to the check below.
            foreach (Process p in pIdList)
            {
                if (p.ProcessName.Equals("evvotia")) { MessageBox.Show("GÜNCELLEME İŞLEMİNDEN ÖNCE LÜTFEN ZENRENIX PROGRAMINIZI KAPATINIZ"); prgdurum = 1; break; }
            }


            if (prgdurum == 0)
            {
                // Convert.ToDateTime throws FormatException if label1 does not hold parseable date
                // text, for example when kontrol never set it.
                DateTime sonsurumtarihi = Convert.ToDateTime(label1.Content);
                DateTime kurulusurumtarihi = Convert.ToDateTime(label2.Content);
                // Equal dates count as up to date; for example, if both labels parse to the same
                // day, only the tbs and hbt files are refreshed.
                if (sonsurumtarihi <= kurulusurumtarihi)
                { tbsguncelle1(); MessageBox.Show("EN GÜNCEL SÜRÜMÜ KULLANIYORSUNUZ ANCAK KAREKOD VE E-FATURA DOSYALARI GÜNCELLENDİ", "VERSİYON BİLGİSİ", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    islemraporlbl.Content = "EN GÜNCEL SÜRÜMÜ KULLANIYORSUNUZ";
                }
                else
                {

                    // Picks the archive by version key. The karekod and zirai keys hook
                    // tbsguncelle, so they also fetch the tbs file; the tic, market and rest keys
                    // hook hbtguncelle and skip it. A key matched by no branch downloads nothing.
                    if (versiyonlbl.Content.ToString() == "karekod")
                    {
                        islemraporlbl.Content = "İNDİRME DEVAM EDİYOR...";

                        web.DownloadFileCompleted += tbsguncelle;
                        web.DownloadProgressChanged += Web2_DownloadProgressChanged;

                        Uri gecici = new Uri("http://updates.example/downloads/karekodprg.rar");
                        web.DownloadFileAsync(gecici, @"C:\" + klasorlbl.Content + @"\karekodprg.rar");
                    }
                    else if (versiyonlbl.Content.ToString() == "karekodtoptan")
                    {
                        islemraporlbl.Content = "İNDİRME DEVAM EDİYOR...";

                        web.DownloadFileCompleted += tbsguncelle;
                        web.DownloadProgressChanged += Web2_DownloadProgressChanged;

                        Uri gecici = new Uri("http://updates.example/downloads/karekodtoptan.rar");
                        web.DownloadFileAsync(gecici, @"C:\" + klasorlbl.Content + @"\karekodtoptan.rar");
                    }
                    else if (versiyonlbl.Content.ToString() == "karekodtoptan2")
                    {
                        islemraporlbl.Content = "İNDİRME DEVAM EDİYOR...";

                        web.DownloadFileCompleted += tbsguncelle;
                        web.DownloadProgressChanged += Web2_DownloadProgressChanged;

                        Uri gecici = new Uri("http://updates.example/downloads/karekodtoptan2.rar");
                        web.DownloadFileAsync(gecici, @"C:\" + klasorlbl.Content + @"\karekodtoptan2.rar");
                    }
                    else if (versiyonlbl.Content.ToString() == "zirai6")
                    {
                        islemraporlbl.Content = "İNDİRME DEVAM EDİYOR...";

                        web.DownloadFileCompleted += tbsguncelle;
                        web.DownloadProgressChanged += Web2_DownloadProgressChanged;

                        Uri gecici = new Uri("http://updates.example/downloads/evvotia6.rar");
                        // The server archive name differs from the local one; guncelle looks for
                        // the local gurcom6.rar name.
                        web.DownloadFileAsync(gecici, @"C:\" + klasorlbl.Content + @"\gurcom6.rar");
                    }
                    else if (versiyonlbl.Content.ToString() == "zirai7")
                    {
                        islemraporlbl.Content = "İNDİRME DEVAM EDİYOR...";

                        web.DownloadFileCompleted += tbsguncelle;
                        web.DownloadProgressChanged += Web2_DownloadProgressChanged;

                        Uri gecici = new Uri("http://updates.example/downloads/evvotia7.rar");
                        web.DownloadFileAsync(gecici, @"C:\" + klasorlbl.Content + @"\gurcom7.rar");
                    }
                    else if (versiyonlbl.Content.ToString() == "zirai8")
                    {
                        islemraporlbl.Content = "İNDİRME DEVAM EDİYOR...";

                        web.DownloadFileCompleted += tbsguncelle;
                        web.DownloadProgressChanged += Web2_DownloadProgressChanged;

                        Uri gecici = new Uri("http://updates.example/downloads/evvotia8.rar");
                        web.DownloadFileAsync(gecici, @"C:\" + klasorlbl.Content + @"\gurcom8.rar");
                    }
                    else if (versiyonlbl.Content.ToString() == "tic3")
                    {
                        islemraporlbl.Content = "İNDİRME DEVAM EDİYOR...";

                        // Here hbtguncelle is subscribed on web rather than web2, and it unhooks
                        // via its sender.
                        web.DownloadFileCompleted += hbtguncelle;
                        web.DownloadProgressChanged += Web2_DownloadProgressChanged;

                        Uri gecici = new Uri("http://updates.example/downloads/tic3.rar");
                        web.DownloadFileAsync(gecici, @"C:\" + klasorlbl.Content + @"\tic3.rar");
                    }
                    else if (versiyonlbl.Content.ToString() == "tic4")
                    {
                        islemraporlbl.Content = "İNDİRME DEVAM EDİYOR...";

                        web.DownloadFileCompleted += hbtguncelle;
                        web.DownloadProgressChanged += Web2_DownloadProgressChanged;

                        Uri gecici = new Uri("http://updates.example/downloads/tic4.rar");
                        web.DownloadFileAsync(gecici, @"C:\" + klasorlbl.Content + @"\tic4.rar");
                    }
                    else if (versiyonlbl.Content.ToString() == "tic2")
                    {
                        islemraporlbl.Content = "İNDİRME DEVAM EDİYOR...";

                        web.DownloadFileCompleted += hbtguncelle;
                        web.DownloadProgressChanged += Web2_DownloadProgressChanged;

                        Uri gecici = new Uri("http://updates.example/downloads/tic2.rar");
                        web.DownloadFileAsync(gecici, @"C:\" + klasorlbl.Content + @"\tic2.rar");
                    }
                    else if (versiyonlbl.Content.ToString() == "market3")
                    {
                        islemraporlbl.Content = "İNDİRME DEVAM EDİYOR...";

                        web.DownloadFileCompleted += hbtguncelle;
                        web.DownloadProgressChanged += Web2_DownloadProgressChanged;

                        Uri gecici = new Uri("http://updates.example/downloads/market3.rar");
                        web.DownloadFileAsync(gecici, @"C:\" + klasorlbl.Content + @"\market3.rar");
                    }
                    else if (versiyonlbl.Content.ToString() == "market4")
                    {
                        islemraporlbl.Content = "İNDİRME DEVAM EDİYOR...";

                        web.DownloadFileCompleted += hbtguncelle;
                        web.DownloadProgressChanged += Web2_DownloadProgressChanged;

                        Uri gecici = new Uri("http://updates.example/downloads/market4.rar");
                        web.DownloadFileAsync(gecici, @"C:\" + klasorlbl.Content + @"\market4.rar");
                    }
                    else if (versiyonlbl.Content.ToString() == "rest")
                    {
                        islemraporlbl.Content = "İNDİRME DEVAM EDİYOR...";

                        web.DownloadFileCompleted += hbtguncelle;
                        web.DownloadProgressChanged += Web2_DownloadProgressChanged;

                        Uri gecici = new Uri("http://updates.example/downloads/rest.rar");
                        web.DownloadFileAsync(gecici, @"C:\" + klasorlbl.Content + @"\rest.rar");
                    }
                }
            }
            // Reset on every path, so a blocked click does not block the next one.
            prgdurum = 0;
        }
    }
}
