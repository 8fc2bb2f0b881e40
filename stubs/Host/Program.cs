// Stand-in for the Silverlight plug-in: loads the page, moves the mouse, prints what it would draw.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;

FrameworkElement page = XamlReader.Load(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Page.xaml")));
page.RaiseLoaded();
foreach (string move in args)
{
    FrameworkElement element = (FrameworkElement)page.FindName(move.Substring(1));
    if (move[0] == '+')
    {
        element.RaiseMouseEnter();
    }
    else
    {
        element.RaiseMouseLeave();
    }
}
Print(page, "");

void Print(DependencyObject item, string indent)
{
    Console.WriteLine(indent + item.GetType().Name + string.Concat(item.Values.Where(v => v.Value is string or int or double).Select(v => $" {v.Key}={v.Value}")));
    foreach (object value in item.Values.Values)
    {
        foreach (DependencyObject inner in (value as IEnumerable<DependencyObject> ?? new[] { value as DependencyObject }).OfType<DependencyObject>())
        {
            Print(inner, indent + "  ");
        }
    }
}
