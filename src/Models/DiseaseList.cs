using System;
using System.Collections.Generic;
using System.Windows;
using PharmacologistTraining;

namespace Pharmacologist
{
    /// <summary>
    /// Класс, хранящий список всех болезней
    /// </summary>
    public class DiseaseList
    {
        /// <summary>
        /// Список имен болезней
        /// </summary>
        private string[] diseaseNames;

        /// <summary>
        /// Список имен болезней
        /// </summary>
        public string[] DiseaseNames
        {
            set { diseaseNames = value; }
            get { return diseaseNames; }
        }
        /// <summary>
        /// Список Болезней
        /// </summary>
        public readonly List<Disease> diseaseas;
        /// <summary>
        /// Конструктор списка болезней
        /// </summary>
        public DiseaseList()
        {
            try
            {
                // If loading throws, diseaseas and DiseaseNames stay null. Patient then reports a
                // missing database when it reads Count.
                diseaseas = DataBaseSQLite.GetDiseaseList();
                GetDiseaseNames();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }
        /// <summary>
        /// Получение имен болезней
        /// </summary>
        private void GetDiseaseNames()
        {
            // Names keep the same order and indexes as diseaseas.
            DiseaseNames = new string[diseaseas.Count];
            for (int i = 0; i < diseaseas.Count; i++)
            {
                DiseaseNames[i] = diseaseas[i].Name;
            }
        }
    }
}
