/*
 * A user control that carries an error's title and caption as two string dependency properties.
 * Both start out null because no default value is given.
 */
using System.Windows;
using System.Windows.Controls;

namespace Common.Controls
{
    public partial class ErrorBalloonContent_t : UserControl
    {
        public static readonly DependencyProperty ErrorTitleProperty = DependencyProperty.Register("ErrorTitle", typeof(string), typeof(ErrorBalloonContent_t), new UIPropertyMetadata());
        private const string ErrorTitlePropertyName = "ErrorTitle";      
        public static readonly DependencyProperty ErrorCaptionProperty = DependencyProperty.Register("ErrorCaption", typeof(string), typeof(ErrorBalloonContent_t), new UIPropertyMetadata());
        private const string ErrorCaptionPropertyName = "ErrorCaption";

        public ErrorBalloonContent_t()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ErrorTitle and ErrorCaption only wrap GetValue and SetValue, so any logic added to them
        /// is skipped when the value is set through bindings or styles.
        /// </summary>
        public string ErrorTitle 
        {
            get { return (string)GetValue(ErrorTitleProperty); }
            set { SetValue(ErrorTitleProperty, value); }
        }


        public string ErrorCaption
        {
            get { return (string)GetValue(ErrorCaptionProperty); }
            set { SetValue(ErrorCaptionProperty, value); }
        }
    }
}
