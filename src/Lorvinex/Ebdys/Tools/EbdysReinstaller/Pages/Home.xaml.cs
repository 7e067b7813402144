/*
 * When the button is clicked, a worker thread runs the reinstall in four steps. It stops if the
 * client process is running, uninstalls the application found under the program name MainWindow
 * set, deletes the local ClickOnce data folder, then opens the install URL in Internet Explorer.
 * Progress appears as Message objects added to the static Uninstaller.Messages collection bound to
 * the list box. Each message's Icon changes as its step finishes. A failed uninstall or deletion
 * reports an error and stops; a missing installation does not.
 */
using System;
using System.Linq;
using System.Windows;
using Wunder.ClickOnceUninstaller;

namespace Lorvinex.Ebdys.Tools.EbdysReinstaller.Pages
{
    /// <summary>
    /// Interaction logic for Home.xaml
    /// </summary>
    public partial class Home
    {
        public Home()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each click creates a fresh collection, so the list shows only this run. The collection
        /// is bound before the thread starts so that the first messages appear. The work runs on a
        /// separate thread so the window stays responsive during the uninstall, the one-second
        /// pause and the folder deletion.
        /// </summary>
        private void ButtonReinstall_Click(object sender, RoutedEventArgs e)
        {
            Uninstaller.Messages = new MTObservableCollection<Message>();
            ListBoxMessages.ItemsSource = Uninstaller.Messages;
            System.Threading.Thread thread = new System.Threading.Thread(Reinstall);
            thread.Start();
        }

        private void Reinstall()
        {
            // The match is on the exact process name without the .exe extension. Any running
            // instance stops the run before anything is removed.
            if (System.Diagnostics.Process.GetProcesses().FirstOrDefault(x => x.ProcessName == "Lorvinex.Ebdys.Client.Host") != null)
            {
                Uninstaller.Messages.Add(new Message
                {
                    Content = "Çalışan bir EBYS uygulaması bulundu, lütfen önce uygulamayı sonlandırın.",
                    Icon = "error"
                });
                return;
            }

            // ProgramName comes from MainWindow's switch; an unmatched institution key leaves it
            // empty, and only the error below is shown.
            if (!String.IsNullOrEmpty(Uninstaller.ProgramName))
            {
                UninstallInfo uinst = UninstallInfo.Find(Uninstaller.ProgramName);
                // A missing installation is reported but does not stop the run: the folder cleanup
                // and the browser launch still happen.
                if (uinst == null)
                {
                    Message uninstallationMessage = new Message
                    {
                        Content = "Yüklü bir uygulama bulunamadı."
                    };
                    Uninstaller.Messages.Add(uninstallationMessage);
                    uninstallationMessage.Icon = "error";
                }
                else
                {
                    // The message starts with the loading icon and switches to done or error once
                    // Uninstall returns or throws.
                    Message uninstallationMessage = new Message
                    {
                        Content = string.Format("Uygulama kaldırılıyor \"{0}\"", Uninstaller.ProgramName),
                        Icon = "loading"
                    };
                    try
                    {
                        Uninstaller.Messages.Add(uninstallationMessage);
                        Console.WriteLine("Uygulama kaldırılıyor \"{0}\"", Uninstaller.ProgramName);
                        Uninstaller uninst = new Uninstaller();
                        uninst.Uninstall(uinst);
                        uninstallationMessage.Icon = "done";
                    }
                    catch (Exception exc)
                    {
                        uninstallationMessage.Icon = "error";
                        Uninstaller.Messages.Add(new Message
                        {
                            Content = "Bir hata oluştu. " + exc.Message,
                            Icon = "error"
                        });
                        // Returning here skips the data cleanup and the browser launch, so after a
                        // failed uninstall the install URL is never opened.
                        return;
                    }
                }

                // removes the local files
                string localPath = Environment.GetEnvironmentVariable("LocalAppData") + @"\Apps\2.0\Data";
                // The path is the LocalAppData environment variable followed by Apps\2.0\Data. If
                // that folder does not exist, this step is skipped and no message is added.
                if (System.IO.Directory.Exists(localPath))
                {
                    Message dataDirMessage = new Message
                    {
                        Content = "Uygulama dosyaları temizleniyor.",
                        Icon = "loading"
                    };
                    Uninstaller.Messages.Add(dataDirMessage);
                    System.Threading.Thread.Sleep(1000);
                    try
                    {
                        // The recursive delete removes the whole Data folder and everything under
                        // it, not just one application's subfolder.
                        System.IO.Directory.Delete(localPath, true);
                        dataDirMessage.Icon = "done";
                    }
                    catch
                    {
                        // The bare catch turns any deletion error into a message giving the folder
                        // path and the install URL, so the user can finish the steps by hand.
                        dataDirMessage.Icon = "error";
                        Uninstaller.Messages.Add(new Message
                        {
                            Content = String.Format("{0} dizini silinemiyor, lütfen dizini silmeyi deneyin ve uygulamayı {1} adresinden yeniden kurun.", localPath, Uninstaller.InstallUrl),
                            Icon = "error"
                        });
                        return;
                    }

                }

                Uninstaller.Messages.Add(new Message
                {
                    Content = "Uygulama kaldırma işlemi tamamlandı, kurulum için yönlendiriliyorsunuz.",
                    Icon = "done"
                });
                // This starts iexplore.exe with the install URL as its argument. It is reached
                // only when the uninstall did not throw and the data folder was deleted or absent.
                System.Diagnostics.Process.Start("iexplore.exe", Uninstaller.InstallUrl);

            }
            else
            {
                Uninstaller.Messages.Add(new Message
                {
                    Content = "Proje adı bulunamadı.",
                    Icon = "error"
                });
            }
        }
    }
}
