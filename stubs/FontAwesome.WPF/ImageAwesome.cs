// Stand-in for the FontAwesome.WPF package (not served here): only the members Korektury uses.
// ImageAwesome draws the icon's glyph from the FontAwesome font when it is installed and turns
// it while Spin is set.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;

[assembly: XmlnsDefinition("http://schemas.fontawesome.io/icons/", "FontAwesome.WPF")]

namespace FontAwesome.WPF
{
    /// <summary>
    /// Only None and Spinner exist here; the package's enum has a member for each icon.
    /// </summary>
    public enum FontAwesomeIcon
    {
        None = 0,
        Spinner = 0xf110
    }

    public class ImageAwesome : Viewbox
    {
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register(nameof(Icon),
            typeof(FontAwesomeIcon), typeof(ImageAwesome), new PropertyMetadata(FontAwesomeIcon.None, OnChanged));

        public static readonly DependencyProperty SpinProperty = DependencyProperty.Register(nameof(Spin),
            typeof(bool), typeof(ImageAwesome), new PropertyMetadata(false, OnChanged));

        public static readonly DependencyProperty ForegroundProperty = DependencyProperty.Register(nameof(Foreground),
            typeof(Brush), typeof(ImageAwesome), new PropertyMetadata(Brushes.Black, OnChanged));

        /// <summary>
        /// The package draws from the font it carries in its own assembly; here the text relies on
        /// a font named FontAwesome on the machine.
        /// </summary>
        private readonly TextBlock m_glyph = new TextBlock { FontFamily = new FontFamily("FontAwesome") };

        public ImageAwesome()
        {
            Child = m_glyph;
            RenderTransformOrigin = new Point(0.5, 0.5);
        }

        public FontAwesomeIcon Icon
        {
            get => (FontAwesomeIcon)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        public bool Spin
        {
            get => (bool)GetValue(SpinProperty);
            set => SetValue(SpinProperty, value);
        }

        public Brush Foreground
        {
            get => (Brush)GetValue(ForegroundProperty);
            set => SetValue(ForegroundProperty, value);
        }

        private static void OnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var image = (ImageAwesome)d;
            image.m_glyph.Text = image.Icon == FontAwesomeIcon.None ? string.Empty : ((char)image.Icon).ToString();
            image.m_glyph.Foreground = image.Foreground;
            var rotation = new RotateTransform();
            image.RenderTransform = rotation;
            if (image.Spin)
                rotation.BeginAnimation(RotateTransform.AngleProperty,
                    new DoubleAnimation(0, 360, new Duration(System.TimeSpan.FromSeconds(1)))
                        { RepeatBehavior = RepeatBehavior.Forever });
        }
    }
}
