using System.Windows;

namespace Pharmacologist
{
    /// <summary>
    /// Класс, описыващий симптом выбранной болезни
    /// </summary>
    public class Inspection
    {
        /// <summary>
        /// Links the image to its Symptom.ID.
        /// </summary>
        public long SymptomID { get; set; }
        /// <summary>
        /// Путь, изображеня
        /// </summary>
        public string Path { get; set; }
    }
}
