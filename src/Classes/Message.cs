namespace PharmacologistTraining.Classes
{
    /// <summary>
    /// Запись журнала действий ученика
    /// </summary>
    public class Message
    {
        /// <summary>
        /// Порядковый номер введенного препарата
        /// </summary>
        public int Num { get; set; }
        /// <summary>
        /// Текст сообщения
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// Время тренировки на момент сообщения
        /// </summary>
        public string Time { get; set; }
    }
}
