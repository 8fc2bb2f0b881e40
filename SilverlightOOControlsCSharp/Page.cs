/*
 * Fills the page on load with 21 Bar controls of random height, set side by side 40 units apart;
 * LoadBars2 builds the same layout.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using SilverlightOOControlsLibrary;

namespace SilverlightOOControlsCSharp
{
    public partial class Page : Canvas
    {

        public void Page_Loaded(object o, EventArgs e)
        {
            // Runs before LoadBars, so the page's markup content is in place before bars are
            // appended to Children.
            InitializeComponent();
            LoadBars();
        }
        private void LoadBars()
        {
            Random random = new Random(); 

            // The inclusive bound gives 21 bars, i = 0 to 20.
            for( int i = 0; i <= 20; i++)
            {
                // The upper bound is exclusive, so heights run from 0 to 269.
                int barheight = random.Next(0, 270);

                Bar thisbar = new Bar(); 
                thisbar.ID = "bar" + i;
                thisbar.BarHeight = barheight;
                // Bar 20 sits at left 800.
                thisbar.SetValue(Canvas.LeftProperty, i * 40); 
                this.Children.Add(thisbar);
            }
        }
        private void LoadBars2()
        {
            Random random = new Random();

            // Same 21-bar loop as LoadBars.
            for (int i = 0; i <= 20; i++)
            {
                int barheight = random.Next(0, 270);

                Bar thisbar = new Bar();        // Create a new bar

                thisbar.ID = "bar" + i;
                thisbar.BarHeight = barheight;
                thisbar.SetValue(Canvas.LeftProperty, i * 40);

                this.Children.Add(thisbar);         // Add it into the collection
            }
        }

    }
}
