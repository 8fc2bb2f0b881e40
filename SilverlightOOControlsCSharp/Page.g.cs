// What the build makes from Page.xaml: the named element and InitializeComponent.
using System.Windows.Controls;

namespace SilverlightOOControlsCSharp
{
    public partial class Page
    {
        private Canvas parentCanvas;

        private void InitializeComponent()
        {
            parentCanvas = FindName("parentCanvas") as Canvas;
        }
    }
}
