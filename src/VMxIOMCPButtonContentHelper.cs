using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    /// <summary>
    /// Builds the visual parts of one 35x35 button: the text, shadow, background and scaled image.
    /// </summary>
    public class VMxIOMCPButtonContentHelper
    {
        #region M-ds

        private readonly double buttonWith = 35;

        private readonly double buttonHeight = 35;


        private readonly double defaultFontSitze = 12;

        /// <summary>
        /// Character-count limits for the margin rule in CreateTextBlock, not a pixel size.
        /// </summary>
        private readonly double btnTextLength = 5;

        private readonly double btnDefaultMargin = 4;

        /// <summary>
        /// static - default cfg
        /// </summary>
        private readonly double defaultShadowRectangleOpacity = 0.4;

        #endregion

        #region Public
        /// <summary>
        /// Creates a styled TextBlock for button text.
        /// </summary>
        /// <param name="text">The text to display.</param>
        /// <param name="fontSize">font size</param>
        /// <param name="color">fornt color</param>
        /// <param name="fontFamily">fornt family</param>
        /// <returns>A configured TextBlock.</returns>
        public TextBlock CreateTextBlock(string text, double fontSize, Brush color, FontFamily fontFamily)
        {
            // A null text becomes empty, so the Length checks below never see null.
            if (string.IsNullOrEmpty(text))
            {
                text = "";
            }

            // A size of zero or below means "not set" and falls back to 12.
            if (fontSize <= 0)
            {
                fontSize = defaultFontSitze;
            }

            if (color == null)
            {
                color = Brushes.Black;
            }
                

            TextBlock textBlock = new TextBlock
            {
                Width = buttonWith,
                Height = buttonHeight,
            };

            // Short labels are pushed down to sit roughly mid-button: 5 characters or fewer get a
            // top margin of 8, 6 to 10 get 4, and longer ones get none and wrap from the top.
            if (text.Length <= btnTextLength)
            {
                textBlock.Margin = new Thickness(0, 2 * btnDefaultMargin, 0, 0);
            }
            else if (text.Length <= (2 * btnTextLength))
            {
                textBlock.Margin = new Thickness(0, btnDefaultMargin, 0, 0);
            }

            textBlock.FontSize = fontSize;

            if (fontFamily != null)
            {
                textBlock.FontFamily = fontFamily;
            }

            textBlock.TextAlignment = TextAlignment.Center;
            textBlock.TextWrapping = TextWrapping.Wrap;
            textBlock.Foreground = color;
            textBlock.Text = text;

            return textBlock;
        }

        /// <summary>
        /// Creates a static shadow for button.
        /// </summary>
        /// <returns>Retangle</returns>
        public Rectangle CreateShadowRectangle()
        {
            // A black rectangle at 40% opacity, the same size as the button, laid over it as a
            // shadow.
            return new Rectangle
            {
                Width = buttonWith,
                Height = buttonHeight,
                Opacity = defaultShadowRectangleOpacity,
                Fill = Brushes.Black,
            };
        }

        /// <summary>
        /// Creates a canvas for egg background.
        /// </summary>
        /// <param name="color">The color to apply to the backgorund</param>
        /// <returns>A configured Canvas.</returns>
        public Canvas GetButtonCanvas(SolidColorBrush color)
        {
            Canvas resultCanvas = new Canvas
            {
                Width = buttonWith,
                Height = buttonHeight,
            };

            resultCanvas.Children.Add(CreateColoredRectangle(color));

            return resultCanvas;
        }
        #endregion

        #region Private Helpers

        /// <summary>
        /// Createds the rectangle that serves as buttons fue element.
        /// </summary>
        /// <param name="color">The color to apply to the button.</param>
        /// <returns>A configured rectangle.</returns>
        private Rectangle CreateColoredRectangle(SolidColorBrush color)
        {
            return new Rectangle
            {
                Width = buttonWith,
                Height = buttonHeight,
                Fill = color,
            };
        }

        /// <summary>
        /// Wraps the image in a viewbox of button size.
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public Viewbox CreateScaledImage(Image content)
        {
            // The Viewbox scales any image size to fit the 35x35 button.
            return new Viewbox
            {
                Width = buttonWith,
                Height = buttonHeight,
                Child = content,
            };
        }

        #endregion
    }

}
