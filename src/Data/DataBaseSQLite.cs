/*
 * Opens a new SQLite connection for every call to the database file beside the executable, and
 * builds that file from the bundled SQL script when the first connection finds it missing. Reads
 * go through one generic helper that binds a single @value parameter and maps each row with a
 * delegate the caller passes in. Writes with one parameter go through a matching non-query helper.
 * Training data (diseases, symptoms, images, algorithm groups, injections) is only read, while
 * training results and their logs are written, listed and deleted. A result and its log are saved
 * in one transaction, so the log rows can use the new result's row id.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Pharmacologist;
using PharmacologistTraining.Classes;
using PharmacologistTraining.Pharmacology;

namespace PharmacologistTraining
{
    /// <summary>
    /// Работа с базой данных SQLite тренажера
    /// </summary>
    public static class DataBaseSQLite
    {
        /// <summary>
        /// Путь к файлу базы данных
        /// </summary>
        private static readonly string DataBasePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data/Pharmacologist.db");
        /// <summary>
        /// Путь к скрипту, создающему базу данных
        /// </summary>
        private static readonly string ScriptPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data/Pharmacologist.sql");

        /// <summary>
        /// Открытие соединения; если файла базы нет, он создается скриптом
        /// </summary>
        private static SQLiteConnection Connect()
        {
            // The check must come before Open, because opening a connection to a missing file
            // creates an empty database; checking afterwards would always find a file and skip the
            // script.
            bool isNew = !File.Exists(DataBasePath);
            var connection = new SQLiteConnection("Data Source=" + DataBasePath);
            connection.Open();
            if (isNew)
            {
                // The whole script runs as a single command, so one file can hold every CREATE and
                // INSERT statement.
                using (var command = new SQLiteCommand(File.ReadAllText(ScriptPath), connection))
                {
                    command.ExecuteNonQuery();
                }
            }
            // The caller owns the open connection and must dispose it; every caller here wraps it
            // in using.
            return connection;
        }

        /// <summary>
        /// Выполнение запроса с параметром @value и чтение его строк
        /// </summary>
        private static List<T> Read<T>(string sql, Func<SQLiteDataReader, T> read, object value = null)
        {
            var list = new List<T>();
            using (var connection = Connect())
            using (var command = new SQLiteCommand(sql, connection))
            {
                // @value is bound even for queries that never mention it, such as GetInjections,
                // so one helper serves both kinds of query.
                command.Parameters.AddWithValue("@value", value);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Each row is mapped while the reader is positioned on it, so the delegate
                        // must read its columns at once; the list keeps query order.
                        list.Add(read(reader));
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Выполнение команды с параметром @value
        /// </summary>
        private static void Execute(string sql, object value = null)
        {
            using (var connection = Connect())
            using (var command = new SQLiteCommand(sql, connection))
            {
                command.Parameters.AddWithValue("@value", value);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Чтение препарата из строки ID, Name, Code
        /// </summary>
        private static Injection ReadInjection(SQLiteDataReader reader)
        {
            // Columns are read by position, so every query that uses this mapper must select ID,
            // Name, Code in that order.
            return new Injection { ID = reader.GetInt64(0), Name = reader.GetString(1), Code = reader.GetString(2) };
        }

        /// <summary>
        /// Список всех болезней
        /// </summary>
        public static List<Disease> GetDiseaseList()
        {
            return Read("SELECT ID, Name, Description FROM Disease ORDER BY ID", reader =>
                new Disease { ID = reader.GetInt64(0), Name = reader.GetString(1), description = reader.GetString(2) });
        }

        /// <summary>
        /// Симптомы болезни
        /// </summary>
        /// <param name="diseaseId">Идентификатор болезни</param>
        public static List<Symptom> GetSymptomsFromDisease(int diseaseId)
        {
            return Read("SELECT ID, Anamnez, DiseaseID FROM Symptom WHERE DiseaseID = @value ORDER BY ID", reader =>
                new Symptom { ID = reader.GetInt64(0), Anamnez = reader.GetString(1), DiseaseID = reader.GetInt64(2) }, diseaseId);
        }

        /// <summary>
        /// Изображения симптома
        /// </summary>
        /// <param name="symptomId">Идентификатор симптома</param>
        public static List<Inspection> GetImagesFromSymptom(int symptomId)
        {
            return Read("SELECT SymptomID, Path FROM Inspection WHERE SymptomID = @value ORDER BY ID", reader =>
                new Inspection { SymptomID = reader.GetInt64(0), Path = reader.GetString(1) }, symptomId);
        }

        /// <summary>
        /// Клинические рекомендации болезни: группы препаратов в порядке алгоритма
        /// </summary>
        /// <param name="diseaseId">Идентификатор болезни</param>
        public static Algoritm GetAlgoritmFromDisease(int diseaseId)
        {
            var algoritm = new Algoritm();
            // Groups come out in a.Num order, which is the order of the algorithm; a disease with
            // no Algoritm rows gets an empty GroupList, and IsExist then returns false for every
            // code.
            algoritm.GroupList = Read("SELECT g.ID, g.Name FROM Algoritm a JOIN InjectionGroup g ON g.ID = a.GroupID " +
                                      "WHERE a.DiseaseID = @value ORDER BY a.Num", reader =>
                new Group { ID = reader.GetInt64(0), Name = reader.GetString(1) }, diseaseId);
            foreach (var group in algoritm.GroupList)
            {
                // One extra query per group fills its injections in ID order; for disease 1 the
                // tests expect three groups, the second holding two injections.
                group.InjectionList = Read("SELECT ID, Name, Code FROM Injection WHERE GroupID = @value ORDER BY ID", ReadInjection, group.ID);
            }
            return algoritm;
        }

        /// <summary>
        /// Список всех препаратов
        /// </summary>
        public static List<Injection> GetInjections()
        {
            var injections = Read("SELECT ID, Name, Code FROM Injection", ReadInjection);
            // No comparer is passed, so the order comes from Injection's own comparison.
            injections.Sort();
            return injections;
        }

        /// <summary>
        /// Препарат по штрих-коду; для неизвестного кода - препарат с этим кодом вместо имени
        /// </summary>
        /// <param name="code">Штрих-код препарата</param>
        public static Injection GetInjectionFromCode(string code)
        {
            var injections = Read("SELECT ID, Name, Code FROM Injection WHERE Code = @value", ReadInjection, code);
            // If several rows share a code, the first one returned wins. For an unknown code such
            // as "000", ID keeps its default and Name and Code are both "000", so the scanned code
            // is shown in place of a name.
            return injections.Count > 0 ? injections[0] : new Injection { Code = code, Name = code };
        }

        /// <summary>
        /// Сохранение результата тренировки и журнала ученика
        /// </summary>
        /// <param name="student">Ученик</param>
        /// <param name="messages">Журнал действий</param>
        public static void SaveStudent(Student student, List<Message> messages)
        {
            using (var connection = Connect())
            using (var transaction = connection.BeginTransaction())
            {
                long resultId;
                // last_insert_rowid runs on the same connection right after the INSERT, so
                // ExecuteScalar yields the id of the new Result row; SQLite integers arrive as
                // Int64, which is why the cast is to long.
                using (var command = new SQLiteCommand("INSERT INTO Result (Name, GroupName, Date, DiseaseName, TimeResult, Result) " +
                                                       "VALUES (@name, @group, @date, @disease, @time, @result); SELECT last_insert_rowid();", connection, transaction))
                {
                    command.Parameters.AddWithValue("@name", student.Name);
                    command.Parameters.AddWithValue("@group", student.Group);
                    command.Parameters.AddWithValue("@date", student.Date);
                    command.Parameters.AddWithValue("@disease", student.DiseaseName);
                    command.Parameters.AddWithValue("@time", student.TimeResult);
                    command.Parameters.AddWithValue("@result", student.Result);
                    resultId = (long)command.ExecuteScalar();
                }
                // Every message gets its own command, all bound to the same transaction and the
                // same resultId; an exception before Commit disposes the transaction uncommitted,
                // so neither the result nor any log row is kept.
                foreach (var message in messages)
                {
                    using (var command = new SQLiteCommand("INSERT INTO Messages (ResultID, Num, Text, Time) VALUES (@id, @num, @text, @time)", connection, transaction))
                    {
                        command.Parameters.AddWithValue("@id", resultId);
                        command.Parameters.AddWithValue("@num", message.Num);
                        command.Parameters.AddWithValue("@text", message.Text);
                        command.Parameters.AddWithValue("@time", message.Time);
                        command.ExecuteNonQuery();
                    }
                }
                // Nothing from this method is stored until this line runs.
                transaction.Commit();
            }
        }

        /// <summary>
        /// Все сохраненные ученики с их журналами
        /// </summary>
        public static List<Student> GetStudents()
        {
            var students = Read("SELECT ID, Name, GroupName, Date, DiseaseName, TimeResult, Result FROM Result ORDER BY ID", reader =>
                new Student
                {
                    Id = reader.GetInt32(0), Name = reader.GetString(1), Group = reader.GetString(2), Date = reader.GetString(3),
                    DiseaseName = reader.GetString(4), TimeResult = reader.GetString(5), Result = reader.GetString(6)
                });
            // All logs are loaded in one query and grouped by ResultID instead of one query per
            // student; ORDER BY ID keeps each log in saving order, because ToLookup keeps source
            // order within each key.
            var messages = Read("SELECT ResultID, Num, Text, Time FROM Messages ORDER BY ID", reader =>
                new KeyValuePair<int, Message>(reader.GetInt32(0), new Message { Num = reader.GetInt32(1), Text = reader.GetString(2), Time = reader.GetString(3) }))
                .ToLookup(pair => pair.Key, pair => pair.Value);
            foreach (var student in students)
            {
                // A lookup returns an empty sequence for a key it lacks, so a student with no
                // messages gets an empty list, not an exception.
                student.Messages = messages[student.Id].ToList();
            }
            return students;
        }

        /// <summary>
        /// Удаление ученика и его журнала
        /// </summary>
        /// <param name="id">Идентификатор ученика</param>
        public static void DeleteStudent(int id)
        {
            // Both statements share the one bound @value, so the log and the result row with the
            // same id are removed in a single call.
            Execute("DELETE FROM Messages WHERE ResultID = @value; DELETE FROM Result WHERE ID = @value", id);
        }

        /// <summary>
        /// Очистка таблицы
        /// </summary>
        /// <param name="table">Имя таблицы</param>
        public static void DeleteFromTable(string table)
        {
            // The table name becomes part of the SQL text, because a parameter can only stand for
            // a value and not for a table name.
            Execute("DELETE FROM " + table);
        }
    }
}
