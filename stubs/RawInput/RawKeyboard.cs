// Заглушка (stand-in) библиотеки RawInput, которой здесь нет. На Windows RawInput через
// raw input различает клавиатуры по имени устройства и слышит их, какое бы окно программы
// ни было активно. WPF сливает все клавиатуры в одну, поэтому заглушка слушает текстовый
// ввод всех окон программы и называет свое единственное устройство "Keyboard".
using System.Windows;
using System.Windows.Input;

namespace RawInput
{
    /// <summary>
    /// Обработчик ввода: имя устройства и введенный текст (Enter приходит как "\r")
    /// </summary>
    public delegate void RawKeyboardHandler(string deviceName, string text);

    /// <summary>
    /// Ввод с клавиатур, привязанный к окну
    /// </summary>
    public class RawKeyboard
    {
        /// <summary>
        /// Имя единственного устройства заглушки
        /// </summary>
        public const string DeviceName = "Keyboard";
        /// <summary>
        /// Событие ввода текста с устройства
        /// </summary>
        public event RawKeyboardHandler KeyPressed;

        /// <param name="window">Окно, к которому raw input привязывает ввод (заглушка слушает все окна программы)</param>
        public RawKeyboard(Window window)
        {
            EventManager.RegisterClassHandler(typeof(Window), UIElement.PreviewTextInputEvent,
                new TextCompositionEventHandler((sender, e) => KeyPressed?.Invoke(DeviceName, e.Text)));
        }
    }
}
