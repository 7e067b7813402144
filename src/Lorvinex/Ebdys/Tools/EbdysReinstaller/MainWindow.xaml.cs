/*
 * Shows the assembly version, then reads one institution key from an embedded text resource and
 * maps it to a program name and an install URL. Both values go into the static Uninstaller
 * properties, which are the shared state the Home page reads later. Home uses the name for the
 * installed-application lookup and opens the URL for reinstalling, so this mapping must run before
 * any reinstall starts. The resolved name is also shown through LinkGroupProgramName. A key that
 * matches no case leaves both properties as they were.
 */
using System;
using System.Windows;

namespace Lorvinex.Ebdys.Tools.EbdysReinstaller
{
    public partial class MainWindow
    {
        /// <summary>
        /// All work happens in the constructor, so the static values are set once, when the window
        /// is created. The key is compiled into the assembly as a manifest resource, so changing it
        /// requires a rebuild.
        /// </summary>
        public MainWindow()
        {
            // InitializeComponent must come first because it creates the named XAML elements
            // LinkVersion and LinkGroupProgramName. Before it runs those fields are null, and
            // setting their DisplayName would throw a NullReferenceException.
            InitializeComponent();

            // The executing assembly is this tool's own assembly, which supplies both the version
            // number and the embedded institution resource.
            System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
            // A manifest resource name is the default namespace plus the file's folder path,
            // joined with dots. This name expects institution.txt at the project root; if the file
            // moves or the namespace changes, the lookup below finds nothing.
            string resourceName = "Lorvinex.Ebdys.Tools.EbdysReinstaller.institution.txt";

            // Version.ToString() gives all four parts of the assembly version, for example
            // 1.4.0.0.
            LinkVersion.DisplayName = asm.GetName().Version.ToString();
            // If the resource is missing, GetManifestResourceStream returns null and the
            // StreamReader constructor throws ArgumentNullException, so the window fails to
            // construct. The two using blocks dispose the reader and the stream after the switch
            // and the label update.
            using (System.IO.Stream stream = asm.GetManifestResourceStream(resourceName))
            using (System.IO.StreamReader reader = new System.IO.StreamReader(stream))
            {
                // Only the first line is used. ReadLine strips the line ending and StreamReader
                // skips a byte order mark, but spaces before or after the key stay in it and stop
                // it matching. An empty resource yields null, which matches no case.
                string institution = reader.ReadLine();
                // Matching is exact and case-sensitive, so the resource must spell the key exactly
                // as a case label does. There is no default branch. With an unmatched key,
                // ProgramName and InstallUrl keep their earlier values, and Home reports that no
                // project name was found if ProgramName is still null or empty.
                switch (institution)
                {
                    // Every case follows the same pattern: set the name Home passes to
                    // UninstallInfo.Find, set the ClickOnce .application URL, then break. Adding
                    // an institution means adding one case here and putting its key on the first
                    // line of the resource.
                    case "SaglikGercek":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "T.C. Sağlık Bakanlığı EBYS";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "http://203.0.113.78/ebys/lorvinex.ebdys.client.host.application";
                        break;
                    // This test key is a separate case with its own host. Its name ends in Test,
                    // so Home's lookup receives a different string from the production key above.
                    case "SaglikTest":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "T.C. Sağlık Bakanlığı EBYS Test";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "http://203.0.113.68/Ebys/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    // Some entries use https and others http. The URL is stored exactly as written
                    // and passed unchanged to the browser at the end of a reinstall.
                    case "GumrukGercek":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "T.C. Ticaret Bakanlığı EBYS";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "https://site03.example/ebys/lorvinex.ebdys.client.host.application";
                        break;
                    // The name set here is the exact string Home hands to UninstallInfo.Find, so
                    // it decides which installed entry is searched for on machines configured with
                    // this key.
                    case "TikaGercek":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Lorvinex Ebdys";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "http://site04.example/ebdystest/lorvinex.ebdys.client.host.application";
                        break;
                    case "TigemGercek":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Tarım İşletmeleri Genel Müdürlüğü EBYS";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "http://site05.example/ebys/lorvinex.ebdys.client.host.application";
                        break;
                    // Many of the following cases share the name Plenus and differ only in the
                    // install URL. Home passes just the name to UninstallInfo.Find, so for these
                    // keys the lookup gets identical input and the key only changes which address
                    // is opened afterwards.
                    case "AzureIngilizce":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Plenus";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "http://site06.example/Ebys/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    case "LorvinexIngilizce":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Plenus";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "http://site07.example/Ebys/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    // The Azure-prefixed keys share one host and differ only in the first path
                    // segment, for example /Ebys/ against /EbysTur/. So one server can serve
                    // several variants, told apart by this URL alone.
                    case "AzureTurkce":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Plenus";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "http://site06.example/EbysTur/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    case "LorvinexTurkce":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Plenus";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "http://site08.example/EbysTur/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    case "AzureUniversite":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Plenus";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "http://site06.example/EbysUniversiteler/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    // Unlike its Azure neighbours, this key sets its own distinct name, so Home's
                    // lookup searches for that name and not Plenus.
                    case "AzureBelediye":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Lorvinex Yazılım EBYS Belediyeler";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "http://site06.example/EbysBelediyeler/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    case "LorvinexAzeri":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Plenus";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "http://site09.example/EbysAzeri/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    case "AzureAzeri":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Plenus";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "http://site06.example/EbysAzeri/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    // From here on the keys are written in upper case. Because the comparison is
                    // ordinal, a resource line in any other casing falls through every case.
                    case "MALATYABELEDIYESI":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Malatya Büyükşehir Belediyesi EBYS";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "http://site10.example/ebys/lorvinex.ebdys.client.host.application";
                        break;
                    case "AKSARAYUNIVERSITESITEST":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Aksaray Üniversitesi EBYS Test";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "http://site11.example/ebys/lorvinex.ebdys.client.host.application";
                        break;
                    case "AKSARAYUNIVERSITESI":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Aksaray Üniversitesi EBYS";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "http://site12.example/ebys/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    // Test and production pairs are separate cases with separate hosts. The test
                    // key is the one ending in _TEST or TEST.
                    case "MERSINUNIVERSITESI_TEST":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Mersin Üniversitesi EBYS Test";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "http://site13.example/ebys/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    case "MERSINUNIVERSITESI":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Mersin Üniversitesi EBYS Test";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "http://site14.example/Ebys/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    case "CUMHURIYETUNIVERSITESI":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Plenus";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "https://site15.example/ebys/Lorvinex.Ebdys.Client.Host.application";
                        break;

                    // The test key uses the name Plenus TEST while its production pair uses
                    // Plenus, so the two keys look up different installed names.
                    case "KEMERBURGAZUNIVERSITESI_TEST":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Plenus TEST";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "http://site16.example/ebys/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    case "KEMERBURGAZUNIVERSITESI":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Plenus";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "http://site17.example/ebys/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    case "29MAYISUNIVERSITESI_TEST":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Plenus TEST";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "http://site18.example/ebys/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    // A key may begin with a digit because case labels are plain strings, not
                    // identifiers.
                    case "29MAYISUNIVERSITESI":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Plenus";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "https://site19.example/ebys/Lorvinex.Ebdys.Client.Host.application";
                        break;

                    case "OKANTEST":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Plenus TEST";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "http://site20.example/ebys/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    case "MAMAKTEST":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Mamak Belediyesi Plenus Test";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "http://site21.example/ebys/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    case "MAMAKGERCEK":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Mamak Belediyesi Plenus";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "https://site22.example/ebys/Lorvinex.Ebdys.Client.Host.application";
                        break;

                    case "ORDUUNIVERSITESITEST":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Plenus TEST";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "http://site23.example/ebys/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    case "ORDUUNIVERSITESI":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Plenus";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "http://site24.example/ebys/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    // This key and the OKANTEST key above are independent cases; the order of case
                    // labels has no effect on which one matches.
                    case "OKAN":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Plenus";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "https://site25.example/ebys/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    // As in the other Plenus-family cases, only the name and the URL are set;
                    // nothing else in this window depends on which key matched.
                    case "LorvinexBelediye":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Plenus Belediye";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "http://site26.example/EbysBelediye/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    case "LorvinexUniversite":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Plenus Üniversite";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "http://site27.example/EbysUniversite/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    case "OIBTEST":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Plenus";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "http://10.0.1.25/Ebys/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    case "OIB":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Plenus";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "https://site29.example/Ebys/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    case "MALATYAOZAL":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Plenus";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "http://site30.example/Ebys/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    case "ISKUR":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Türkiye İş Kurumu EBYS";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "http://site31.example/Ebys/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    case "SANAYITEST":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "T.C Sanayi Ve Teknoloji Bakanlığı EBYS";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "http://site32.example/Ebys/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    case "MILLISARAYLAR":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Plenus";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "https://site33.example/Ebys/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    case "TBB":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Plenus";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "http://site34.example/Ebys/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    case "KOCUNI":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Koç Üniversitesi EBYS";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "https://site35.example/Ebys/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    case "HACETTEPE":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Plenus";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "https://site36.example/Ebys/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    case "KOCAELI":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Plenus";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "https://site37.example/Ebys/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    case "KARAMURSEL":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Plenus";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "https://site38.example/Ebys/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    case "CANKAYA":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Plenus";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "https://site39.example/Ebys/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    case "OZYEGIN":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Plenus";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "https://site40.example/Ebys/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    case "MALTEPE":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Maltepe Üniversitesi EBYS";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "https://site41.example/Ebys/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    case "YTBGERCEK":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Yurtdışı Türkler ve Akraba Topluluklar Başkanlığı";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "https://site42.example/Ebys/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    case "TBMM":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Türkiye Büyük Millet Meclisi EBYS";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "https://site43.example/Ebys/Lorvinex.Ebdys.Client.Host.application";
                        break;
                    case "AHIEVRAN":
                        Wunder.ClickOnceUninstaller.Uninstaller.ProgramName = "Plenus";
                        Wunder.ClickOnceUninstaller.Uninstaller.InstallUrl = "https://site44.example/Ebys/Ebys/Lorvinex.Ebdys.Client.Host.application";
                        break;
                }
                // This line runs after the switch whatever the key. For an unmatched key it
                // displays whatever ProgramName held before the switch.
                LinkGroupProgramName.DisplayName = Wunder.ClickOnceUninstaller.Uninstaller.ProgramName;
            }
        }
    }
}
