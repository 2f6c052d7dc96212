using System.Collections.Generic;
using System.Windows;

namespace Pharmacologist
{
    /// <summary>
    /// Класс симптома
    /// </summary>
    public class Symptom
    {
        /// <summary>
        /// Anamnez симптома
        /// </summary>
        public string Anamnez;
        /// <summary>
        /// Идентификатор симптома
        /// </summary>
        public long ID { get; set; }
        /// <summary>
        /// Список изображений симптома
        /// </summary>
        public List<Inspection> images;
        /// <summary>
        /// Links the symptom to its Disease.ID.
        /// </summary>
        public long DiseaseID { get; set; }
    }
}
