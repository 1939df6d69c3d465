/*
 * Builds a worker whose boss is Bob and prints what each extension helper returns: a dotted-path
 * check, a read and a write through Boss.Name, a bool converted to Visibility, bytes wrapped as a
 * BitmapImage, and an array turned into an observable collection.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;
using jSLCore.Utility.Extensions;

public class Person {
public string Name { get; set; }
public Person Boss { get; set; }
}

public static class Program {
public static void Main() {
Person worker = new Person { Name = "Ann", Boss = new Person { Name = "Bob" } };
Console.WriteLine("HasProperty Boss.Name: " + worker.HasProperty("Boss.Name"));
Console.WriteLine("GetProperty Boss.Name: " + worker.GetProperty("Boss.Name"));
worker.SetProperty("Boss.Name", "Cid");
Console.WriteLine("after SetProperty Boss.Name: " + worker.Boss.Name);
Console.WriteLine("CastOrConvert true to Visibility: " + true.CastOrConvert(typeof(Visibility)));
// The cast to BitmapImage relies on byte arrays producing that type; the tests expect its Source
// stream to carry these three bytes.
BitmapImage bmp = (BitmapImage)new byte[] { 1, 2, 3 }.ConvertToImageSource();
Console.WriteLine("ConvertToImageSource bytes held: " + bmp.Source.Length);
Console.WriteLine("ToObservableCollection: " + string.Join(", ", new[] { "x", "y" }.ToObservableCollection()));
}
}
