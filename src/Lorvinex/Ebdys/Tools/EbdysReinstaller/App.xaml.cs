namespace Lorvinex.Ebdys.Tools.EbdysReinstaller
{
    public partial class App
    {
    }
}
