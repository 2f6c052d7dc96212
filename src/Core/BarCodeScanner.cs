using System.Text;
using System.Windows;
using RawInput;

namespace PharmacologistTraining
{
	/// <summary>
	/// Сканер штрих-кодов: собирает ввод устройства с заданным именем до Enter
	/// </summary>
	public class BarCodeScanner
	{
		/// <summary>
		/// Набираемый код
		/// </summary>
		private readonly StringBuilder code = new StringBuilder();
		/// <summary>
		/// Имя устройства сканера
		/// </summary>
		public string ScannerName { get; set; }
		/// <summary>
		/// Событие считанного сканером кода
		/// </summary>
		public event ScannerDelegate ScannerEvent;
		/// <summary>
		/// Событие Enter любого устройства с его именем
		/// </summary>
		public event ScannerNameDelegate ScannerNameEvent;

		/// <param name="window">Окно, к которому привязан ввод</param>
		/// <param name="scannerName">Имя устройства сканера</param>
		public BarCodeScanner(Window window, string scannerName)
		{
			ScannerName = scannerName;
			new RawKeyboard(window).KeyPressed += OnKeyPressed;
		}

		/// <summary>
		/// Обработка ввода устройства
		/// </summary>
		private void OnKeyPressed(string deviceName, string text)
		{
			bool isScanner = deviceName == ScannerName;
			// Only Enter ("\r") ends a code; other text from the scanner is buffered, and text
			// from any other device is dropped.
			if (text != "\r")
			{
				if (isScanner)
				{
					code.Append(text);
				}
				return;
			}
			// Raised for Enter from any device, even with an empty buffer, so a listener can learn
			// that device's name.
			ScannerNameEvent?.Invoke(deviceName);
			if (isScanner && code.Length > 0)
			{
				string result = code.ToString();
				// The buffer is cleared before the event, so the next code starts empty even if a
				// handler throws.
				code.Clear();
				ScannerEvent?.Invoke(result);
			}
		}
	}
}
