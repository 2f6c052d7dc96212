using System;
using System.Windows;

namespace Pharmacologist
{
    /// <summary>
    /// Класс препарата
    /// </summary>
    public class Injection : IComparable<Injection>
    {
        /// <summary>
        /// Id препарата
        /// </summary>
        public long ID { get; set; }
        /// <summary>
        /// Имя
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Код
        /// </summary>
        public string Code { get; set; }

        int IComparable<Injection>.CompareTo(Injection other)
        {
            // Injections order by ID. Since the interface is implemented explicitly, this is used
            // only through IComparable<Injection>.
            return ID.CompareTo(other.ID);
        }
    }
}
