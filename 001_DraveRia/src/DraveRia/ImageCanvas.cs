using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;
using System.IO;

namespace DraveRia
{
    public class ImageCanvas : Canvas
    {

        public static readonly DependencyProperty CanvasImageSourceProperty =
            DependencyProperty.Register("CanvasImageSource", typeof(ImageSource), typeof(ImageCanvas),
            (PropertyMetadata)new FrameworkPropertyMetadata((object)null));

        public ImageSource CanvasImageSource
        {
            get { return (ImageSource)GetValue(CanvasImageSourceProperty); }
            set { SetValue(CanvasImageSourceProperty, value); }
        }

        public ImageCanvas()
        {

        }

        private BitmapImage m_CurrentBmp;

        public bool Init()
        {
            m_CurrentBmp = new BitmapImage();
            m_CurrentBmp.BeginInit();
            m_CurrentBmp.UriSource = new Uri(AppDomain.CurrentDomain.BaseDirectory + @"\UI\Default\AdminPanel\ICON_T_3.png", UriKind.Absolute);
            m_CurrentBmp.EndInit();
            return true;
        }

        public void reInit()
        {
            Init();
            // Init alone replaces the bitmap without redrawing, so a new render pass is requested
            // here.
            InvalidateVisual();
        }

        public void Render(ref MemoryStream stream)
        {
            m_CurrentBmp = new BitmapImage();
            if (stream != null)
            {
                m_CurrentBmp.BeginInit();
                m_CurrentBmp.StreamSource = stream;
                // OnLoad decodes the whole stream during EndInit instead of on first draw.
                m_CurrentBmp.CacheOption = BitmapCacheOption.OnLoad;
                m_CurrentBmp.EndInit();
                // Freezing lets the decoded frame be used from a thread other than the one that
                // created it; with OnLoad the stream is fully read here, so the caller may dispose
                // or reuse it after this call.
                m_CurrentBmp.Freeze();
            }
            else
            {
                m_CurrentBmp.BeginInit();
                m_CurrentBmp.UriSource = new Uri(AppDomain.CurrentDomain.BaseDirectory + @"\UI\Default\AdminPanel\ICON_T_3.png", UriKind.Absolute);
                m_CurrentBmp.EndInit();
            }
            InvalidateVisual();
        }


        protected override void OnRender(DrawingContext dc)
        {
            // The decoded bitmap takes precedence; CanvasImageSource is drawn only until Init or
            // Render has run.
            if (m_CurrentBmp != null)
            {
                // Stretches the image to the full render size, ignoring its aspect ratio.
                dc.DrawImage(m_CurrentBmp, new Rect(RenderSize));
            }
            else
            {
                dc.DrawImage(CanvasImageSource, new Rect(RenderSize));
            }
            base.OnRender(dc);
        }
    }
}
