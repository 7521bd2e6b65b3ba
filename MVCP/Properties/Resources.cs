using System.Drawing;

namespace MVCP.Properties {
    /// <summary>
    /// The program's resources, read from the files embedded in its assembly.
    /// </summary>
    internal static class Resources {
        internal static Icon clipboard {
            get { return new Icon(typeof(Resources), "clipboard.ico"); }
        }
    }
}
