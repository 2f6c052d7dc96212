using System.Windows;
using PharmacologistTraining;
using PharmacologistTraining.Properties;

namespace Pharmacologist
{
    /// <summary>
    /// Окно настроек: имя сканера и ограничение по времени
    /// </summary>
    public partial class SettingWindow
    {
        /// <summary>
        /// Работающий сканер главного окна
        /// </summary>
        private readonly BarCodeScanner barCodeScanner;

        /// <param name="parent">Главное окно</param>
        /// <param name="scanner">Сканер главного окна</param>
        public SettingWindow(Window parent, BarCodeScanner scanner)
        {
            InitializeComponent();
            Owner = parent;
            barCodeScanner = scanner;
            txtScannerName.Text = Settings.Default.ScannerName;
            txtTimer.Text = Settings.Default.Timer.ToString();
            // While this window is open, pressing Enter on a device puts that device's name in the
            // box; this is how a scanner is picked.
            barCodeScanner.ScannerNameEvent += SetScannerName;
        }

        /// <summary>
        /// Имя устройства, закончившего ввод, становится именем сканера
        /// </summary>
        private void SetScannerName(string name)
        {
            txtScannerName.Text = name;
        }

        /// <summary>
        /// Обработчик нажатия кнопки "Сохранить"
        /// </summary>
        private void ButtonSave_Click(object sender, RoutedEventArgs e)
        {
            int minutes;
            // Text such as "0", "-5" or "1.5" shows the message and leaves both the settings and
            // the window unchanged.
            if (!int.TryParse(txtTimer.Text, out minutes) || minutes <= 0)
            {
                MessageBox.Show("Ограничение по времени должно быть целым числом минут больше нуля!");
                return;
            }
            Settings.Default.ScannerName = txtScannerName.Text;
            Settings.Default.Timer = minutes;
            Settings.Default.Save();
            // The running scanner keeps its own name, so it is updated here for the new name to
            // take effect without a restart.
            barCodeScanner.ScannerName = txtScannerName.Text;
            Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Unsubscribed on every close, whether or not Save was pressed, so the scanner keeps
            // no handler that writes to this closed window.
            barCodeScanner.ScannerNameEvent -= SetScannerName;
        }
    }
}
