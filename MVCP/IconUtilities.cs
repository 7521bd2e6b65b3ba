/*
 * Converts a GDI+ Icon into a WPF ImageSource by way of a GDI bitmap handle, which lets the tray
 * icon's resource also serve as the window icon.
 */
using System;
using System.Windows.Media;
using System.Runtime.InteropServices;
using System.Drawing;

namespace MVCP {
    static class IconUtilities {
        [DllImport("gdi32.dll", SetLastError = true)]
        private static extern bool DeleteObject(IntPtr hObject);
        public static ImageSource ToImageSource(this Icon icon) {
            Bitmap bitmap = icon.ToBitmap();
            IntPtr hBitmap = bitmap.GetHbitmap();
            bitmap.Dispose();

            ImageSource wpfBitmap = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hBitmap,
                IntPtr.Zero,
                System.Windows.Int32Rect.Empty,
                System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());

            // GetHbitmap creates a separate GDI bitmap that the caller must free, so a failed
            // delete throws with the last Win32 error.
            if (!DeleteObject(hBitmap)) {
                throw new System.ComponentModel.Win32Exception();
            }

            return wpfBitmap;
        }
    }
}
