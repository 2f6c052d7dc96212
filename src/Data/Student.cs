using System;
using PharmacologistTraining.Classes;
using System.Collections.Generic;
using System.Windows;

namespace Pharmacologist
{
    /// <summary>
    /// Класс ученика (студента)
    /// </summary>
    public class Student
    {
        /// <summary>
        /// ФИО ученика
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Группа ученика
        /// </summary>
        public string Group { get; set; }
        /// <summary>
        /// Дата тренировки
        /// </summary>
        public string Date { get; set; }
        /// <summary>
        /// Имя болезни
        /// </summary>
        public string DiseaseName { get; set; }
        /// <summary>
        /// Время затраченное на тренировку
        /// </summary>
        public string TimeResult { get; set; }
        /// <summary>
        /// Результат тренировки
        /// </summary>
        public string Result { get; set; }
        /// <summary>
        /// Журнал действий ученика
        /// </summary>
        public List<Message> Messages { get; set; }
        /// <summary>
        /// Идентификационный номер ученика
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Конструктор ученика
        /// </summary>
        /// <param name="name">Фамилия и инициалы</param>
        /// <param name="groupNumber">Номер группы</param>
        public Student(string name, string groupNumber)
        {
            Name = name;
            Group = groupNumber;
            Messages = new List<Message>();
            // The backslash-escaped slashes keep a literal "/" whatever the current culture's date
            // separator is, so the text always reads as dd/MM/yyyy HH:mm.
            Date = DateTime.Now.ToString("dd\\/MM\\/yyyy HH:mm");
        }
        /// <summary>
        /// Пустой конструктор
        /// </summary>
        public Student()
        {
            // Only Name and Messages get values here. Group, Date, DiseaseName, TimeResult and
            // Result stay null until assigned.
            Name = "";
            Messages = new List<Message>();
        }
    }
}
