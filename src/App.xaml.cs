using System.Windows;

namespace ValvaTor.FormulaCRacing
{
    public partial class App : Application
    {
    }
}
