/*
 * Builds one random training case from the database: a disease, one of its symptoms, that
 * symptom's images and the disease's treatment algorithm. When no diseases can be loaded, it shows
 * a message and leaves every field null, and the caller checks disease for this.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using PharmacologistTraining;

namespace Pharmacologist
{
    /// <summary>
    /// Класс пациента
    /// </summary>
    public class Patient
    {
        /// <summary>
        /// Текущая болезнь
        /// </summary>
        public Disease disease;
        /// <summary>
        /// Текущий симптом
        /// </summary>
        public Symptom symptom;
        /// <summary>
        /// Изображения текущего симптома
        /// </summary>
        public List<Inspection> images;
        /// <summary>
        /// Группы препаратов, для выбранной болезни
        /// </summary>
        public Algoritm algoritm;
        /// <summary>
        /// Конструктор пациента
        /// </summary>
        public Patient()
        {
            // If DiseaseList failed to load, diseaseas is null, so Count below throws and the
            // "missing database" branch runs.
            diseases = new DiseaseList().diseaseas;
            try
            {
                if (diseases.Count <= 0)
                {
                    MessageBox.Show("Отсутсвуют болезни в БД.");
                    return;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                MessageBox.Show("Отсутсвует База данных");
                return;
            }
            // Field initializers run before the constructor body, so rnd already exists here.
            // Next(0, n) returns 0 to n-1, so with 3 diseases the index is 0, 1 or 2.
            int index = rnd.Next(0, diseases.Count);
            disease = diseases[index];
            disease.SymptomsList = DataBaseSQLite.GetSymptomsFromDisease((int)disease.ID);

            // With several symptoms one is picked at random. A single symptom is taken directly.
            if (disease.SymptomsList.Count > 1)
            {
                int symIndex = rnd.Next(0, disease.SymptomsList.Count);
                symptom = disease.SymptomsList[symIndex];
            }
            else
            {
                symptom = disease.SymptomsList[0];
            }

            // Images and the algorithm are stored both on the chosen objects and on the patient,
            // which MainWindow reads.
            symptom.images = DataBaseSQLite.GetImagesFromSymptom((int)symptom.ID);
            images = symptom.images;
            disease.algoritm = DataBaseSQLite.GetAlgoritmFromDisease((int)disease.ID);
            algoritm = disease.algoritm;
        }
        /// <summary>
        /// Рандомное значение
        /// </summary>
        private Random rnd = new Random();
        /// <summary>
        /// Список болезней
        /// </summary>
        private DiseaseList diseaseList;
        /// <summary>
        /// Список всех болезней
        /// </summary>
        private List<Disease> diseases;
    }
}
