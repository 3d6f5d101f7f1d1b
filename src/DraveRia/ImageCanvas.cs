/*
 * Draws one image stretched over the whole canvas. The image is either a bitmap decoded from a
 * stream passed to Render or a default icon from the application's UI folder, loaded by Init,
 * reInit or Render with a null stream. The CanvasImageSource dependency property is drawn only
 * while no bitmap has been loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.IO;

namespace DraveRia
{
    public class ImageCanvas : Canvas
    {
        public static readonly DependencyProperty CanvasImageSourceProperty =
           DependencyProperty.Register("CanvasImageSource",
           typeof(ImageSource), typeof(ImageCanvas),
           new FrameworkPropertyMetadata(null));

        public ImageSource CanvasImageSource
        {
            get { return (ImageSource)GetValue(CanvasImageSourceProperty); }
            set { SetValue(CanvasImageSourceProperty, value); }
        }
        private BitmapImage m_CurrentBmp;
        public ImageCanvas()
        {
        }

        public bool Init()
        {
            m_CurrentBmp = new BitmapImage();
            m_CurrentBmp.BeginInit();

            m_CurrentBmp.UriSource = new Uri(AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\AdminPanel\\ICON_T_3.png", UriKind.Absolute);

            m_CurrentBmp.EndInit();
            return true;
        }
        public void reInit()
        {
            Init();
            // InvalidateVisual makes WPF call OnRender again, so the newly loaded icon is shown.
            this.InvalidateVisual();
        }

        public void Render(ref MemoryStream stream)
        {
            m_CurrentBmp = new BitmapImage();

            if (stream != null)
            {
                m_CurrentBmp.BeginInit();
                m_CurrentBmp.StreamSource = stream;
                // OnLoad caching decodes the whole stream during EndInit, so the caller may close
                // the stream afterwards. Freezing makes the bitmap read-only and usable from other
                // threads.
                m_CurrentBmp.CacheOption = BitmapCacheOption.OnLoad;
                m_CurrentBmp.EndInit();
                m_CurrentBmp.Freeze();
            }
            else
            {
                m_CurrentBmp.BeginInit();

                m_CurrentBmp.UriSource = new Uri(AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\AdminPanel\\ICON_T_3.png", UriKind.Absolute);

                m_CurrentBmp.EndInit();
            }

            this.InvalidateVisual();
        }
        protected override void OnRender(DrawingContext dc)
        {
            // m_CurrentBmp stays set once any Init or Render call has run, so CanvasImageSource is
            // used only before the first such call.
            if (m_CurrentBmp != null)
            {
                dc.DrawImage(m_CurrentBmp, new Rect(this.RenderSize));
            }
            else
            {
                dc.DrawImage(CanvasImageSource, new Rect(this.RenderSize));
            }
            base.OnRender(dc);
        }
    }
}
