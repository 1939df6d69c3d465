/*
 * Exercises the dotted-path property helpers and the conversion helpers with xUnit facts. Each
 * fact builds a fresh Ann-and-Bob pair through Worker, so a write in one fact cannot leak into
 * another. The assertions cover empty paths, null targets, missing members, nullable and enum
 * targets, and bytes turned into images.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using jSLCore.Client.Utility;
using jSLCore.Utility.Extensions;
using Xunit;

public class Person {
public string Name { get; set; }
public Person Boss { get; set; }
}

public class TypeExpanderExtensionTests {
private static Person Worker() {
return new Person { Name = "Ann", Boss = new Person { Name = "Bob" } };
}
[Fact]
public void HasPropertyFollowsDottedPath() {
Assert.True(Worker().HasProperty("Boss.Name"));
// An empty path names the object itself, so it counts as present.
Assert.True(Worker().HasProperty(""));
Assert.False(((object)null).HasProperty("Name"));
Assert.False(Worker().HasProperty("Boss.Age"));
// Boss is null on a bare Person, so the path breaks at its first step and yields false instead of
// throwing.
Assert.False(new Person().HasProperty("Boss.Name"));
}
[Fact]
public void GetPropertyReadsDottedPath() {
Person worker = Worker();
Assert.Equal("Bob", worker.GetProperty("Boss.Name"));
Assert.Equal("Ann", worker.GetProperty<string>("Name"));
Assert.Same(worker, worker.GetProperty(""));
// A missing member throws on read, while GetPropertyOrNull gives null for the same kind of miss.
Assert.Throws<NotImplementedException>(() => worker.GetProperty("Boss.Age"));
Assert.Null(worker.GetPropertyOrNull("Age"));
}
[Fact]
public void SetPropertyWritesDottedPath() {
Person worker = Worker();
worker.SetProperty("Boss.Name", "Cid");
Assert.Equal("Cid", worker.Boss.Name);
Assert.Throws<NotImplementedException>(() => worker.SetProperty("Age", 3));
}
[Fact]
public void CastOrConvertCoversEachTarget() {
Person worker = Worker();
Assert.Null(((object)null).CastOrConvert(typeof(int)));
Assert.Same(worker, worker.CastOrConvert(typeof(Person)));
List<int> list = new List<int> { 1 };
Assert.Same(list, list.CastOrConvert(typeof(IList<int>)));
Assert.Equal(Visibility.Visible, true.CastOrConvert(typeof(Visibility)));
Assert.Equal(Visibility.Collapsed, false.CastOrConvert(typeof(Visibility)));
Assert.Equal(DayOfWeek.Friday, "Friday".CastOrConvert(typeof(DayOfWeek)));
// A string naming no DayOfWeek member throws SomethingInvalidException rather than returning a
// default.
Assert.Throws<SomethingInvalidException>(() => "Someday".CastOrConvert(typeof(DayOfWeek)));
// Nullable targets accept what their underlying types accept: "42" becomes 42 and "Monday" becomes
// DayOfWeek.Monday.
Assert.Equal(42, "42".CastOrConvert(typeof(int?)));
Assert.Equal(DayOfWeek.Monday, "Monday".CastOrConvert(typeof(DayOfWeek?)));
Assert.IsType<BitmapImage>(new byte[] { 1 }.CastOrConvert(typeof(ImageSource)));
Assert.Equal("1.2", new Version(1, 2).CastOrConvert(typeof(int)));
}
[Fact]
public void ConvertToImageSourceTakesOnlyBytes() {
byte[] bytes = { 1, 2, 3 };
BitmapImage bmp = (BitmapImage)bytes.ConvertToImageSource();
Assert.Equal(bytes, ((MemoryStream)bmp.Source).ToArray());
Assert.Throws<InvalidCastException>(() => "abc".ConvertToImageSource());
}
[Fact]
public void ToObservableCollectionKeepsOrder() {
Assert.Equal(new[] { 3, 1, 2 }, new[] { 3, 1, 2 }.ToObservableCollection());
}
}
