using System.Collections.Generic;
using System.Windows;

namespace Pharmacologist
{
    /// <summary>
    /// Класс болезни
    /// </summary>
    public class Disease
    {
        public long ID { get; set; }
        /// <summary>
        /// Имя болезни
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Описание Anamnez
        /// </summary>
        public string description;
        /// <summary>
        /// Список симптомов
        /// </summary>
        public List<Symptom> SymptomsList;
        /// <summary>
        /// Клинические рекомендации
        /// </summary>
        public Algoritm algoritm;
        /// <summary>
        /// Конструктор болезни
        /// </summary>
        public Disease()
        {
            // The ID stays 0 until it is set from the database. SymptomsList and algoritm are
            // filled by Patient only for the chosen disease.
            ID = 0;
        }
    }
}
