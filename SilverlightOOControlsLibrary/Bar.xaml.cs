/*
 * Builds a bar-chart bar from an embedded XAML resource when the control loads. The resource text
 * is read, each element name is prefixed with the control's ID, and the result is inflated. Named
 * parts are then looked up through that same prefix, positioned from BarHeight, and wired so
 * hovering the bar plays the bubble storyboards. The load storyboard starts last.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace SilverlightOOControlsLibrary
{
    public class Bar : Control
    {

        private FrameworkElement newElement;
        private Rectangle _bar;
        private ScaleTransform _barscale;
        private Rectangle _barB;
        private ScaleTransform _barscaleB;
        private System.Windows.Shapes.Path _bubble;
        private TextBlock _bubbleText;
        private Storyboard _showBubble;
        private Storyboard _hideBubble;
        private Storyboard _load;
        private int _BarHeight = 150;
        private string _ID = "temp";


        public Bar()
        {
            Loaded += Bar_Loaded;
        }

        /// <summary>
        /// Steps run in a fixed order: references must be resolved before properties are applied
        /// and before _load starts, or those fields are still null.
        /// </summary>
        private void Bar_Loaded(object sender, EventArgs e)
        {
            string xaml;
            using (Stream stream = GetType().Assembly.GetManifestResourceStream("SilverlightOOControlsLibrary.Bar.xaml"))
            using (StreamReader reader = new StreamReader(stream))
            {
                xaml = reader.ReadToEnd();
            }

            // Prefixing keeps names unique when several bars share a name scope, e.g. ID "b1"
            // turns Name="bar" into Name="b1_bar". It matches any text containing Name=", x:Name
            // included.
            xaml = xaml.Replace("Name=\"", string.Format("Name=\"{0}_", ID));

            newElement = this.InitializeFromXaml(xaml);

            SetControlReferences();
            SetXamlControlsPropertiesBasedOnClassProperties();
            _load.Begin();
        }

        private void SetXamlControlsPropertiesBasedOnClassProperties()
        {
            // Positions assume a baseline near y=300: with BarHeight 150, _bar's top is 150 and
            // its height is 155, so its bottom is 305. _barB sits 4 units lower.
            _barB.SetValue(Canvas.TopProperty, 304 - BarHeight);
            _barB.Height = BarHeight+5;
            // Setting the scale center at BarHeight makes scaling grow from near the bar's base
            // rather than its top.
            _barscaleB.CenterY = BarHeight;
            
            _bar.SetValue(Canvas.TopProperty, 300 - BarHeight);
            _bar.Height = BarHeight + 5;
            _barscale.CenterY = BarHeight;

            _bubble.SetValue(Canvas.TopProperty, 260 - BarHeight);

            _bubbleText.Text = BarHeight.ToString();
            // With BarHeight 150 this gives 273 - 150 + 4 = 127.
            _bubbleText.SetValue(Canvas.TopProperty, 273 - BarHeight + 4);
            
            _bar.MouseEnter += _bar_MouseEnter;
            _bar.MouseLeave += _bar_MouseLeave;
        }

        void _bar_MouseEnter(object sender, MouseEventArgs e)
        {
            _showBubble.Begin();
        }

        void _bar_MouseLeave(object sender, EventArgs e)
        {
            _hideBubble.Begin();
        }

        private void SetControlReferences()
        {
            // The `as` cast gives null if a name is missing or has another type.
            _bar = FindNameByXamlID("bar") as Rectangle;
            _barscale = FindNameByXamlID("barscale") as ScaleTransform;
            _barB = FindNameByXamlID("barB") as Rectangle;
            _barscaleB = FindNameByXamlID("barscaleB") as ScaleTransform;
            _bubble = FindNameByXamlID("bubble") as System.Windows.Shapes.Path;
            _bubbleText = FindNameByXamlID("bubbleText") as TextBlock;
            _showBubble = FindNameByXamlID("showBubble") as Storyboard;
            _hideBubble = FindNameByXamlID("hideBubble") as Storyboard;
            _load = FindNameByXamlID("loaded1") as Storyboard;

        }

        private DependencyObject FindNameByXamlID(string nameInXamlFile)
        {
            return newElement.FindName(GetIdFor(nameInXamlFile));
        }

        private string GetIdFor(string nameInXamlFile)
        {
            return string.Format("{0}_{1}", ID, nameInXamlFile);
        }


        /// <summary>
        /// BarHeight and ID are only read in Bar_Loaded, so they must be set before the control
        /// loads.
        /// </summary>
        public int BarHeight
        {
            get { return _BarHeight; }
            set { _BarHeight = value; }
        }

        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

    }
}
