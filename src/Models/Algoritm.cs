using System.Collections.Generic;
using System.Linq;
using PharmacologistTraining.Pharmacology;

namespace Pharmacologist
{
    /// <summary>
    /// Клинические рекомендации: группы препаратов, которые нужно ввести при болезни
    /// </summary>
    public class Algoritm
    {
        /// <summary>
        /// Группы препаратов в порядке алгоритма
        /// </summary>
        public List<Group> GroupList { get; set; } = new List<Group>();
        /// <summary>
        /// Группа, в которой найден препарат при последней проверке
        /// </summary>
        public Group CurrGroup { get; private set; }
        /// <summary>
        /// Проверка, есть ли препарат с таким кодом в какой-либо группе алгоритма
        /// </summary>
        /// <param name="code">Код препарата</param>
        public bool IsExist(string code)
        {
            // The search follows GroupList order, so a code that appears in two groups always
            // matches the earlier one. CurrGroup is overwritten on every call and becomes null
            // when nothing matches.
            CurrGroup = GroupList.FirstOrDefault(group => group.InjectionList.Any(injection => injection.Code == code));
            return CurrGroup != null;
        }
    }
}
