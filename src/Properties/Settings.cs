using System.Configuration;

namespace PharmacologistTraining.Properties
{
    /// <summary>
    /// Пользовательские настройки тренажера
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Настройки по умолчанию
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());
        /// <summary>
        /// Имя устройства сканера штрих-кодов
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ScannerName
        {
            get { return (string)this["ScannerName"]; }
            // A change stays in memory until Save is called.
            set { this["ScannerName"] = value; }
        }
        /// <summary>
        /// Ограничение времени тренировки в минутах
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("10")]
        public int Timer
        {
            // Minutes; the default is 10.
            get { return (int)this["Timer"]; }
            // There is no range check here; SettingWindow accepts only positive values before it
            // saves.
            set { this["Timer"] = value; }
        }
    }
}
