/*
 * Loads Page.xaml, raises Loaded, then checks the result: the canvas holds 21 bars spaced 40
 * apart, each bar places its parts from its own height, and entering a bar shows its bubble while
 * leaving hides it again.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SilverlightOOControlsLibrary;
using Xunit;

public class PageTests
{
    private Canvas page = (Canvas)XamlReader.Load(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Page.xaml")));

    public PageTests()
    {
        page.RaiseLoaded();
    }

    /// <summary>
    /// Each part is "suffix property": the first word is added to prefix to name an element, the
    /// second names the value read from it, and the values are joined with spaces.
    /// </summary>
    private string Values(string prefix, params string[] parts)
    {
        return string.Join(" ", parts.Select(part => page.FindName(prefix + part.Split(' ')[0]).GetValue(part.Split(' ')[1])));
    }

    [Fact]
    public void PageLoadsTwentyOneBarsFortyApart()
    {
        Assert.Equal(string.Join(" ", Enumerable.Range(0, 21).Select(i => $"bar{i}:{40 * i}")), string.Join(" ", page.Children.Cast<Bar>().Select(bar => $"{bar.ID}:{bar.GetValue(Canvas.LeftProperty)}")));
    }

    [Fact]
    public void BarPlacesItsPartsFromItsHeightAndGrows()
    {
        foreach (Bar bar in page.Children)
        {
            int h = bar.BarHeight;
            // For example, h = 100 expects "200 105 204 160 177 100 100 1 1".
            Assert.Equal($"{300 - h} {h + 5} {304 - h} {260 - h} {277 - h} {h} {h} 1 1", Values(bar.ID + "_", "bar Canvas.Top", "bar Height", "barB Canvas.Top", "bubble Canvas.Top", "bubbleText Canvas.Top", "bubbleText Text", "barscale CenterY", "barscale ScaleY", "barscaleB ScaleY"));
        }
    }

    [Fact]
    public void MouseOverFrontBarShowsBubbleAndLeavingHidesIt()
    {
        FrameworkElement front = (FrameworkElement)page.FindName("bar4_bar");
        front.RaiseMouseEnter();
        Assert.Equal("1 1 0", Values("bar", "4_bubble Opacity", "4_bubbleText Opacity", "5_bubble Opacity"));
        front.RaiseMouseLeave();
        Assert.Equal("0 0", Values("bar", "4_bubble Opacity", "4_bubbleText Opacity"));
    }
}
