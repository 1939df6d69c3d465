// Stand-in for the few Silverlight types the library uses: Silverlight does not run here.
using System.IO;

namespace System.Windows {
public enum Visibility { Visible, Collapsed }
}

namespace System.Windows.Media {
public abstract class ImageSource {
}
}

namespace System.Windows.Media.Imaging {
public class BitmapImage : ImageSource {
public Stream Source { get; private set; }
public void SetSource(Stream streamSource) {
Source = streamSource;
}
}
}
