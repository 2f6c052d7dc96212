using System.Collections.Generic;
using Pharmacologist;

namespace PharmacologistTraining.Pharmacology
{
    /// <summary>
    /// Группа взаимозаменяемых препаратов
    /// </summary>
    public class Group
    {
        /// <summary>
        /// Идентификатор группы
        /// </summary>
        public long ID { get; set; }
        /// <summary>
        /// Имя группы
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Препараты группы
        /// </summary>
        public List<Injection> InjectionList { get; set; } = new List<Injection>();
    }
}
