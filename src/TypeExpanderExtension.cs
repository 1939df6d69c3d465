/*
 * Resolves dotted property paths by reflection, reading the segment before the first dot and
 * recursing on the remainder, to read, write or test for a value. Private single-segment helpers
 * do every lookup. CastOrConvert adapts a value to a target type, with special handling for
 * bool-to-Visibility, enums, generic and nullable targets, and byte arrays turned into bitmap
 * images.
 */
using System;
using System.Reflection;
using System.Windows;
using System.IO;
using System.Windows.Media.Imaging;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows.Media;
using jSLCore.Client.Utility;

namespace jSLCore.Utility.Extensions {
public static class TypeExpanderExtension {
/// <summary>
/// Looks on the runtime type, not the declared one, for a public property with exactly this name.
/// </summary>
private static bool SimpleHasProperty(this object obj, string property) {
PropertyInfo propInfo = obj.GetType().GetProperty(property);
return propInfo != null;
}
public static bool HasProperty(this object obj, string property) {
if (obj == null) return false;
// An empty path names the object itself, so it counts as present.
if (string.IsNullOrEmpty(property)) return true;
int point = property.IndexOf(".");
if (point == -1) return obj.SimpleHasProperty(property);
string simpleProp = property.Substring(0, point);
if (!obj.SimpleHasProperty(simpleProp)) return false;
// For "Owner.Name" this reads Owner, then checks "Name" on that value; a null value ends the walk
// with false.
object o = obj.GetSimpleProperty(simpleProp);
string restProp = property.Substring(point + 1);
return o.HasProperty(restProp);
}
private static void SetSimpleProperty(this object obj, string property, object value) {
PropertyInfo propInfo = obj.GetType().GetProperty(property);
if (propInfo != null) {
propInfo.SetValue(obj, value, null);
}
else {
// A missing name throws rather than being skipped.
throw new NotImplementedException(string.Format("Свойство {0} не найдено", property));
}
}
public static void SetProperty(this object obj, string property, object value) {
if (string.IsNullOrEmpty(property)) obj = value;
else{
int point = property.IndexOf(".");
if (point == -1){
obj.SetSimpleProperty(property, value);
return;
}
string simpleProp = property.Substring(0, point);
// The value before the first dot is read, and the rest of the path is set on it.
object o = obj.GetSimpleProperty(simpleProp);
string restProp = property.Substring(point + 1);
o.SetProperty(restProp, value);
}
}
private static object GetSimpleProperty(this object obj, string property) {
PropertyInfo propInfo = obj.GetType().GetProperty(property);
if (propInfo != null) {
return propInfo.GetValue(obj, null);
}
else {
throw new NotImplementedException(string.Format("Свойство {0} не найдено", property));
}
}
public static TValType GetProperty<TValType>(this object obj, string property) {
return (TValType)obj.GetProperty(property);
}
/// <summary>
/// Any failure along the path yields null, so null cannot tell a missing property from a null
/// value.
/// </summary>
public static object GetPropertyOrNull(this object obj, string propName) {
try {
return obj.GetProperty(propName);
}
catch {
return null;
}
}
public static object GetProperty(this object obj, string property) {
// An empty path returns the object itself.
if (string.IsNullOrEmpty(property)) return obj;
int point = property.IndexOf(".");
if (point == -1){
return obj.GetSimpleProperty(property);
}
string simpleProp = property.Substring(0, point);
object o = obj.GetSimpleProperty(simpleProp);
string restProp = property.Substring(point + 1);
return o.GetProperty(restProp);
}
public static object CastOrConvert(this object obj, Type toType) {
if (obj == null) return obj;
// Values already assignable to the target pass through unchanged.
if (toType.IsInstanceOfType(obj)) return obj;
if (toType == typeof(Visibility) && obj is bool)
return (bool)obj ? Visibility.Visible : Visibility.Collapsed;
if (toType.IsEnum) {
try {
// Parsing uses the value's string form, case-sensitively, and a parse failure becomes
// SomethingInvalidException.
return Enum.Parse(toType, obj.ToString(), false);
}
catch (ArgumentException) {
throw new SomethingInvalidException();
}
}
if (toType.IsGenericType) {
// Any generic target whose first argument is an enum, such as Nullable<SomeEnum>, is parsed as
// that enum.
if (toType.GetGenericArguments()[0].IsEnum) {
try {
return Enum.Parse(toType.GetGenericArguments()[0], obj.ToString(), false);
}
catch (ArgumentException) {
throw new SomethingInvalidException();
}
}
if (toType.GetGenericTypeDefinition() == typeof(Nullable<>)) {
// A Nullable<int> target converts to int, so the string "42" becomes 42.
toType = toType.GetGenericArguments()[0];
}
if (obj is IConvertible)
return ((IConvertible)obj).ToType(toType, null);
else
return obj.ToString();
}
if (toType == typeof(ImageSource)) {
return obj.ConvertToImageSource();
}
if (obj is IConvertible)
return ((IConvertible)obj).ToType(toType, null);
else
return obj.ToString();
}
public static object ConvertToImageSource(this object value) {
// Only byte arrays are accepted; their bytes are loaded into a bitmap through a stream.
if (!(value is byte[]))
throw new InvalidCastException("Необходимо передать byte[]");
byte[] buffer = (byte[])value;
BitmapImage bmp = new BitmapImage();
MemoryStream ms = new MemoryStream(buffer);
bmp.SetSource(ms);
return bmp;
}
public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> source) {
ObservableCollection<T> res = new ObservableCollection<T>();
foreach (T item in source){
res.Add(item);
}
return res;
}
}
}

namespace jSLCore.Client.Utility {
public class SomethingInvalidException : Exception {
public SomethingInvalidException() {
}
}
}
