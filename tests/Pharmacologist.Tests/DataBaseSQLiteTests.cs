/*
 * Runs DataBaseSQLite against a database built fresh from the shipped script. It covers the
 * training data the screens read, the check of drug codes against a disease's algorithm, and
 * saving, listing and deleting results. The constructor deletes the database file before each
 * test, so each test starts from the script's rows alone and never sees results another test
 * saved. Expected names, codes and counts are those of the script's contents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Pharmacologist;
using PharmacologistTraining;
using PharmacologistTraining.Classes;
using Xunit;

namespace Pharmacologist.Tests
{
    /// <summary>
    /// Тренировка, лечение и результаты на базе, созданной из поставляемого скрипта
    /// </summary>
    public class DataBaseSQLiteTests
    {
        /// <summary>
        /// Каждый тест начинает с базы, которую DataBaseSQLite создает из Data/Pharmacologist.sql
        /// </summary>
        public DataBaseSQLiteTests()
        {
            // xUnit makes a new instance for every test, so this runs before each one; the next
            // DataBaseSQLite call finds no file and runs the script again.
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data/Pharmacologist.db"));
        }

        [Fact]
        public void TrainingLoadsDiseasesSymptomsImagesAndAlgoritm()
        {
            Assert.Equal(new[] { "Анафилактический шок", "Гипертонический криз" }, new DiseaseList().DiseaseNames);

            var symptoms = DataBaseSQLite.GetSymptomsFromDisease(1);
            // Symptoms come back in ID order, and for disease 1 these are ids 1 and 2.
            Assert.Equal(new long[] { 1, 2 }, symptoms.Select(symptom => symptom.ID));
            Assert.All(symptoms, symptom => Assert.Equal(1, symptom.DiseaseID));
            Assert.StartsWith("Анамнез: во время внутримышечного введения пенициллина", symptoms[1].Anamnez);
            Assert.Equal(new[] { "Images/anaphylaxis-2.png", "Images/anaphylaxis-3.png" },
                DataBaseSQLite.GetImagesFromSymptom(2).Select(image => image.Path));

            var algoritm = DataBaseSQLite.GetAlgoritmFromDisease(1);
            // Groups follow the algorithm's Num order, and the second group's injections follow
            // their ID order.
            Assert.Equal(new[] { "Адреномиметики", "Глюкокортикостероиды", "Антигистаминные препараты" },
                algoritm.GroupList.Select(group => group.Name));
            Assert.Equal(new[] { "Преднизолон", "Дексаметазон" }, algoritm.GroupList[1].InjectionList.Select(injection => injection.Name));
        }

        [Fact]
        public void EverySymptomFitsTheTrainingScreen()
        {
            // Every symptom of every disease is checked, so script data in a shape the training
            // screen cannot split fails here.
            foreach (var disease in new DiseaseList().diseaseas)
            {
                foreach (var symptom in DataBaseSQLite.GetSymptomsFromDisease((int)disease.ID))
                {
                    // ButtonStartTraining_Click делит анамнез по '\n' и ':', а показывает одно или два изображения
                    string[] clinicAnamnez = symptom.Anamnez.Split('\n');
                    // Each anamnesis must have exactly two lines with these two labels before the
                    // colon, and a Split length of 2 means exactly one colon per line.
                    Assert.Equal(new[] { "Анамнез", "Клиника" }, clinicAnamnez.Select(line => line.Split(':')[0]));
                    Assert.All(clinicAnamnez, line => Assert.Equal(2, line.Split(':').Length));
                    Assert.InRange(DataBaseSQLite.GetImagesFromSymptom((int)symptom.ID).Count, 1, 2);
                }
            }
        }

        [Fact]
        public void TreatmentChecksDrugsAgainstAlgoritm()
        {
            var algoritm = DataBaseSQLite.GetAlgoritmFromDisease(1);
            Assert.True(algoritm.IsExist("4601669001035"));
            var secondGroup = algoritm.CurrGroup;
            // Assert.Same holds because IsExist stores an element of GroupList itself, not a copy.
            Assert.Same(algoritm.GroupList[1], secondGroup);
            // Второй препарат той же группы дает ту же группу: MainWindow его не примет
            Assert.True(algoritm.IsExist("4601669001028"));
            Assert.Same(secondGroup, algoritm.CurrGroup);
            // Codes found in no group of this algorithm give false, and CurrGroup becomes null
            // through FirstOrDefault.
            Assert.False(algoritm.IsExist("4601669001080"));
            Assert.False(algoritm.IsExist("4601669001059"));

            // GetInjections returns the whole table, whatever the disease.
            Assert.Equal(9, DataBaseSQLite.GetInjections().Count);
            var known = DataBaseSQLite.GetInjectionFromCode("4601669001011");
            Assert.Equal((1L, "Адреналин"), (known.ID, known.Name));
            var unknown = DataBaseSQLite.GetInjectionFromCode("000");
            Assert.Equal(("000", "000"), (unknown.Code, unknown.Name));
        }

        [Fact]
        public void ResultsSaveListAndDeleteStudents()
        {
            // The first message leaves Num at its default of 0, and the read-back below expects 0.
            DataBaseSQLite.SaveStudent(
                new Student("Иванов И. И.", "101") { DiseaseName = "Анафилактический шок", TimeResult = "00:01:10", Result = "Успешно" },
                new List<Message>
                {
                    new Message { Text = "Поставлен диагноз: Анафилактический шок", Time = "00:00:20" },
                    new Message { Num = 1, Text = " Препарат: Адреналин", Time = "00:00:40" }
                });
            var petrov = new Student("Петров П. П.", "102") { DiseaseName = "Гипертонический криз", TimeResult = "00:00:30", Result = "Провалено" };
            petrov.Messages.Add(new Message { Text = "Ошибка постановки диагноза: Анафилактический шок", Time = "00:00:30" });
            DataBaseSQLite.SaveStudent(petrov, petrov.Messages);

            var students = DataBaseSQLite.GetStudents();
            // Students come back in saving order because GetStudents orders by ID.
            Assert.Equal(new[] { "Иванов И. И.", "Петров П. П." }, students.Select(student => student.Name));
            Assert.Equal(("101", "Успешно", "00:01:10"), (students[0].Group, students[0].Result, students[0].TimeResult));
            Assert.Equal(new[] { (0, "Поставлен диагноз: Анафилактический шок", "00:00:20"), (1, " Препарат: Адреналин", "00:00:40") },
                students[0].Messages.Select(message => (message.Num, message.Text, message.Time)));
            // The grouping by ResultID keeps each student's log apart, so Petrov gets only his one
            // message.
            Assert.Single(students[1].Messages);

            // The Id read back from the database is the row id that SaveStudent got from
            // last_insert_rowid.
            DataBaseSQLite.DeleteStudent(students[0].Id);
            Assert.Equal("Петров П. П.", Assert.Single(DataBaseSQLite.GetStudents()).Name);

            DataBaseSQLite.DeleteFromTable("Result");
            DataBaseSQLite.DeleteFromTable("Messages");
            // GetStudents reads only Result, so it is empty once that table is cleared.
            Assert.Empty(DataBaseSQLite.GetStudents());
        }
    }
}
