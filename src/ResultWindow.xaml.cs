using System.Windows;

namespace Pharmacologist
{
    /// <summary>
    /// Окно результата тренировки
    /// </summary>
    public partial class ResultWindow
    {
        /// <param name="parent">Главное окно</param>
        /// <param name="result">Результат тренировки</param>
        /// <param name="reason">Причина завершения</param>
        public ResultWindow(Window parent, string result, string reason)
        {
            InitializeComponent();
            // Closing sets Owner.IsEnabled, so Owner must be set before the window is shown.
            Owner = parent;
            textResult.Text = result;
            textReason.Text = reason;
        }

        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs both for the OK button and for the close button in the title bar, so the main
        /// window is re-enabled either way.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Главное окно заблокировано на время показа результата
            Owner.IsEnabled = true;
        }
    }
}
