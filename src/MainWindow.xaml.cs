/*
 * Runs one training session as a set of screens: a name and group form, a diagnosis step, a
 * treatment step driven by scanned or clicked drug codes, and a results table.
 * ButtonStartTraining_Click resets all session state, builds a random Patient, shows its case and
 * starts the one-second timer. SetDisease_Click must succeed before GetInjectionCode accepts
 * drugs, and every outcome (timeout, wrong diagnosis, wrong drug or order, closing, success) ends
 * in CompleteTrainig, which saves the student with the journal and clears the session. The
 * student, patient, journal, timer and injection lists are shared fields, so only one session can
 * be active at a time.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using PharmacologistTraining;
using PharmacologistTraining.Classes;
using PharmacologistTraining.Pharmacology;
using PharmacologistTraining.Properties;
using MedicalComplex.Config;
using Application = System.Windows.Application;
using Group = PharmacologistTraining.Pharmacology.Group;
using MessageBox = System.Windows.MessageBox;

namespace Pharmacologist
{
    /// <summary>
    /// Логика взаимодействия для MainWindow.xaml
    /// </summary>
    public partial class MainWindow
    {
        /// <summary>
        /// Shared configuration instance; Button_atlas_OnClick reads the atlas executable path from
        /// it.
        /// </summary>
        private readonly PharmacologistConfig config = PharmacologistConfig.Default;
        /// <summary>
        /// Главное окно
        /// </summary>
        /// <value>Указывает парента на главное окно</value>
        public Window ParentWindow { get; set; }
        /// <summary>
        /// Ученик
        /// </summary>
        private Student student;
        /// <summary>
        /// Выбранный студент
        /// </summary>
        private Student selectedStudent;
        /// <summary>
        /// Имя студента
        /// </summary>
        private string name = null;
        /// <summary>
        /// Группа студента
        /// </summary>
        private string group = null;
        /// <summary>
        /// Лист наименований болезней
        /// </summary>
        private DiseaseList diseaseList = new DiseaseList();
        /// <summary>
        /// Пациент
        /// </summary>
        private Patient patient = null;
        /// <summary>
        /// Флаг начала лечения
        /// </summary>
        private bool IsTreatmentStart = false;
        /// <summary>
        /// Список изображений пациента
        /// </summary>
        private List<Inspection> images = null;
        /// <summary>
        /// Номер текущего изображения пациента
        /// </summary>
        private int currentImageIndex;
        /// <summary>
        /// Таймер для внутренних операций
        /// </summary>
        private Timer timer;
        /// <summary>
        /// Время использования таймера
        /// </summary>
        private int currentTimerMinutes;
        /// <summary>
        /// Начальная дата тренировки
        /// </summary>
        private DateTime startDateTime;
        /// <summary>
        /// Ограничение по времени
        /// </summary>
        private int testLimitTime;
        /// <summary>
        /// Сканер
        /// </summary>
        private BarCodeScanner barCodeScanner;
        /// <summary>
        /// Список уже введенных групп
        /// </summary>
        private List<Group> InjectedGroup;
        /// <summary>
        /// Текущая группа
        /// </summary>
        private Group CurrGroup;
        /// <summary>
        /// Список введенных препаратов
        /// </summary>
        private List<Injection> InjectedList;
        /// <summary>
        /// Текущий препарат
        /// </summary>
        private Injection currInjection;
        /// <summary>
        /// Номер текущего порядка введения препаратов
        /// </summary>
        private int orderInjection;
        /// <summary>
        /// Журнал пользователя
        /// </summary>
        private List<Message> journal;
        /// <summary>
        /// Запись сообщения
        /// </summary>
        private Message message = new Message();
        /// <summary>
        /// Путь иконки тренировки
        /// </summary>
        private readonly string trainingIcon = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Style/Image/trainer.png");
        /// <summary>
        /// Путь иконки тренировки
        /// </summary>
        private readonly string training_pickedIcon = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Style/Image/trainer-picked.png");
        /// <summary>
        /// Путь иконки результатов
        /// </summary>
        private readonly string resultIcon = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Style/Image/results.png");
        /// <summary>
        /// Путь иконки результатов
        /// </summary>
        private readonly string result_pickedIcon = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Style/Image/results-picked.png");

        /// <summary>
        /// The window opens on the authorization form, with the training and results grids hidden.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            AuthorizationGRID.Visibility = Visibility.Visible;
            TraningGrid.Visibility = Visibility.Hidden;
            ResultGrid.Visibility = Visibility.Hidden;
            expandedMenu.Visibility = Visibility.Visible;
            // The 3D atlas button is hidden when the configuration flag Hide3dAtlas is set.
            button_atlas.Visibility = PharmacologistConfig.Default.Hide3dAtlas ? Visibility.Hidden : Visibility.Visible;
        }

        /// <summary>
        /// The scanner is created once the window has loaded. The icons are set the same way as in
        /// Trainer_OnClick: a wider highlighted trainer icon (80) and a plain results icon (70).
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeScanner();
            Image img = new Image();
            img.Source = new BitmapImage(new Uri(training_pickedIcon));
            img.Width = 80;
            trainer.Content = img;
            Image img2 = new Image();
            img2.Source = new BitmapImage(new Uri(resultIcon));
            img2.Width = 70;
            result.Content = img2;
        }

        /// <summary>
        /// Инициализация сканера
        /// </summary>
        private void InitializeScanner()
        {
            // Re-initializing first unsubscribes the old scanner, so GetInjectionCode is not
            // attached to two scanners.
            if (barCodeScanner != null)
            {
                DeinitializeScanner();
            }

            // The scanner device name comes from user settings. Its codes enter GetInjectionCode,
            // the same entry that the drug list button uses.
            barCodeScanner = new BarCodeScanner(this, Settings.Default.ScannerName);
            barCodeScanner.ScannerEvent += GetInjectionCode;
        }

        /// <summary>
        /// Деинициализация сканера
        /// </summary>
        private void DeinitializeScanner()
        {
            if (barCodeScanner != null)
            {
                // Unsubscribing before dropping the reference means a stale scanner can no longer
                // push codes into this window.
                barCodeScanner.ScannerEvent -= GetInjectionCode;
                barCodeScanner = null;
            }
        }

        /// <summary>
        /// Запуск счетчика
        /// </summary>
        private void StartTimer()
        {
            // Any previous timer is stopped before a new one is created.
            if (timer != null)
            {
                timer.Stop();
                timer = null;
            }

            // A System.Timers.Timer with a 1000 ms interval raises Elapsed on a thread-pool
            // thread, not on the UI thread.
            timer = new Timer(1000);
            timer.Elapsed += Timer_Elapsed;
            timer.Start();
            // The session start time is what every tick measures elapsed time against.
            startDateTime = DateTime.Now;
        }

        /// <summary>
        /// Генератор событий счетчика
        /// </summary>
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // On a timer thread CheckAccess is false, so the work is marshalled to the UI
                // thread, where the controls and session fields are touched.
                if (!textTimer.Dispatcher.CheckAccess())
                    textTimer.Dispatcher.Invoke(() =>
                    {
                        // Whole elapsed minutes, with days ignored: 1 h 5 min 30 s gives 1*60 + 5
                        // = 65.
                        currentTimerMinutes = (DateTime.Now - startDateTime).Hours * 60 + (DateTime.Now - startDateTime).Minutes;
                        // Each TimeSpan part is formatted as two digits, for example 00:03:07.
                        // This text is also the timestamp for every journal message and the saved
                        // TimeResult.
                        textTimer.Text = (DateTime.Now - startDateTime).ToString("hh") + ":" + (DateTime.Now - startDateTime).ToString("mm") + ":" +
                                         (DateTime.Now - startDateTime).ToString("ss");
                        // testLimitTime is in minutes. With a limit of 10, the session fails on
                        // the first tick after 10 full minutes. CompleteTrainig stops the timer,
                        // so the failure fires once.
                        if (currentTimerMinutes >= testLimitTime)
                        {
                            string reason = "Время закончилось";
                            message = new Message();
                            message.Text = reason;
                            message.Time = textTimer.Text;
                            journal.Add(message);
                            CompleteTrainig(reason, "Провалено", journal);
                        }
                    });
            }
            catch (Exception exception)
            {
                // Exceptions are written to the console so that they do not escape from the timer
                // thread.
                Console.WriteLine(exception);
            }
        }
        /// <summary>
        /// Начало тренировки
        /// </summary>
        private void ButtonStartTraining_Click(object sender, RoutedEventArgs e)
        {
            // Navigation is locked for the session; CompleteTrainig re-enables the results button.
            trainer.IsEnabled = false;
            result.IsEnabled = false;
            DiseaseComboBox.IsEnabled = true;
            SetDisease.IsEnabled = true;
            // A name is required. The method returns before any session state is reset.
            if (!string.IsNullOrEmpty(txtName.Text))
            {
                name = txtName.Text;
            }
            else
            {
                MessageBox.Show("Введите ФИО!");
                return;
            }
            button_back.Visibility = Visibility.Visible;
            button_home.Visibility = Visibility.Hidden;
            // An empty group is stored as a single space.
            group = !string.IsNullOrEmpty(txtGroup.Text) ? txtGroup.Text : " ";
            testLimitTime = Settings.Default.Timer;
            // These lines reset the per-session state: the scan counter, the accepted drugs, the
            // used groups and a fresh journal.
            orderInjection = 0;
            InjectedList = new List<Injection>();
            InjectedGroup = new List<Group>();
            journal = new List<Message>();
            // Disease names are offered in alphabetical order for the diagnosis combo box.
            DiseaseComboBox.ItemsSource = diseaseList.DiseaseNames.OrderBy(x => x);
            ListViewInjections.ItemsSource = DataBaseSQLite.GetInjections();
            student = new Student(name, group);
            // Patient picks a random disease from the database. Its disease stays null when the
            // database is empty or fails to load.
            patient = new Patient();
            if (patient.disease == null)
            {
                // A null journal tells GetInjectionCode that no session is running, so scans are
                // ignored and no timer is started.
                journal = null;
                return;
            }
            try
            {
                // Anamnez is expected as two lines of the form "label: text". With "A: pain in
                // chest\nB: fever", element [1] of each split is " pain in chest" and " fever",
                // and Substring(1) removes the leading space.
                string[] clinicAnamnez = patient.symptom.Anamnez.Split('\n');
                string anamnez = clinicAnamnez[0].Split(':')[1].Substring(1);
                string clinical = clinicAnamnez[1].Split(':')[1].Substring(1);
                // The first letter is capitalized: "pain in chest" becomes "Pain in chest".
                txtAnamnez.Text = anamnez.First().ToString().ToUpper() + anamnez.Substring(1);
                txtClinik.Text = clinical.First().ToString().ToUpper() + clinical.Substring(1);
            }
            catch
            {
                // Any other layout (one line, no colon, empty text) throws in the parsing above,
                // and the raw text is shown in the clinical field instead.
                txtClinik.Text = patient.symptom.Anamnez;
            }
            images = patient.images;
            // Only one or two images are laid out. Any other count leaves the image sources as
            // they were.
            if (images.Count == 1)
            {
                twoImage1.Source = null;
                twoImage2.Source = null;
                // The image path is used as a relative URI.
                oneImage.Source = new BitmapImage(new Uri(images[0].Path, UriKind.Relative));
            }
            if (images.Count == 2)
            {
                oneImage.Source = null;
                twoImage1.Source = new BitmapImage(new Uri(images[0].Path, UriKind.Relative));
                twoImage2.Source = new BitmapImage(new Uri(images[1].Path, UriKind.Relative));
            }
            // The clock starts only once the case is on screen.
            StartTimer();
            AuthorizationGRID.Visibility = Visibility.Hidden;
            TraningGrid.Visibility = Visibility.Visible;
            student.DiseaseName = patient.disease.Name;
            txtName.Text = "";
            txtGroup.Text = "";
            labelStatus.Text = "Поставьте диагноз";
            // The diagnosis button stays disabled until a disease is chosen in
            // DiseaseComboBox_SelectionChanged.
            SetDisease.IsEnabled = false;
        }

        /// <summary>
        /// Завершение тренировки
        /// </summary>
        /// <param name="reason">Причина завершения</param>
        /// <param name="result">Результат тренировки</param>
        /// <param name="messages">Лог тренировки</param>
        private void CompleteTrainig(string reason, string result, List<Message> messages)
        {
            // This is the single exit for every outcome. The reason is shown in ResultWindow, and
            // result ("Успешно" or "Провалено") is stored on the student.
            button_back.Visibility = Visibility.Hidden;
            button_home.Visibility = Visibility.Visible;
            this.result.IsEnabled = true;
            // Stopping the timer freezes textTimer, so the time read below is final.
            timer.Stop();
            student.Result = result;
            labelStatus.Text = "";
            // The elapsed time must be read before textTimer is reset two lines below.
            student.TimeResult = textTimer.Text;
            // The student is saved together with the journal passed in, which includes the message
            // that ended the session.
            DataBaseSQLite.SaveStudent(student, messages);
            textTimer.Text = "00:00:00";
            DiseaseComboBox.Text = "";
            new ResultWindow(this, result, reason).Show();
            // The main window is disabled while ResultWindow is shown.
            IsEnabled = false;
            AuthorizationGRID.Visibility = Visibility.Visible;
            TraningGrid.Visibility = Visibility.Hidden;
            // With IsTreatmentStart false and journal null, later scanner codes are ignored until
            // the next start.
            IsTreatmentStart = false;
            student = null;
            journal = null;
            patient = null;
        }
        /// <summary>
        /// Остановка тренировки
        /// </summary>
        private void StopTraining()
        {
            // Closing is logged as a failure, so an interrupted session still produces a saved
            // result.
            message = new Message();
            message.Text = "Тренировка была закрыта";
            message.Time = textTimer.Text;
            journal.Add(message);
            CompleteTrainig("Тренировка была закрыта", "Провалено", journal);
        }

        /// <summary>
        /// Получение кода идентификации 
        /// </summary>
        /// <param name="code">Код идентификации</param>
        private void GetInjectionCode(string code)
        {
            // Drugs count only after a correct diagnosis has set IsTreatmentStart.
            if (IsTreatmentStart)
            {
                message = new Message();
                // The counter is raised before validation, so it numbers every scan, including the
                // one that ends the session.
                orderInjection += 1;
                message.Num = orderInjection;
                // The drug is looked up by its code for its name in messages.
                currInjection = DataBaseSQLite.GetInjectionFromCode(code);
                //Если пользователь ввел не верный препарат
                if (!patient.algoritm.IsExist(code))
                {
                    message.Text = "Инъекция не верна: " + currInjection.Name;
                    message.Time = textTimer.Text;
                    journal.Add(message);
                    CompleteTrainig(message.Text, "Провалено", journal);
                    return;
                }
                // The current group is taken from the algorithm right after the IsExist check.
                CurrGroup = patient.algoritm.CurrGroup;
                foreach (var group in InjectedGroup)
                {
                    // Groups are compared by reference. A second drug from a group already used
                    // fails as a wrong order.
                    if (ReferenceEquals(group, CurrGroup))
                    {
                        SetIncorrectInjectionInput();
                        return;
                    }
                }
                InjectedGroup.Add(CurrGroup);
                foreach (var injection in InjectedList)
                {
                    // Scanning the same code twice also fails as a wrong order.
                    if (injection.Code == code)
                    {
                        SetIncorrectInjectionInput();
                        return;
                    }
                }
                InjectedList.Add(currInjection);
                // This fills the message created above, which is then logged on the next line.
                SetCurrentInjection();
                journal.Add(message);
                // Every failing path ends the session, so here orderInjection equals the number of
                // accepted drugs. With 3 groups, the third valid scan ends the session as a
                // success with an empty reason.
                if (patient.algoritm.GroupList.Count == orderInjection)
                { 
                    CompleteTrainig("", "Успешно", journal); 
                }
            }
            else
            {
                // A scan during a session but before the diagnosis fails it. With no session
                // running (journal null), the scan is ignored.
                if (journal != null)
                {
                    message.Text = "Не поставлен диагноз";
                    message.Time = textTimer.Text;
                    journal.Add(message);
                    CompleteTrainig("Диагноз не поставлен", "Провалено", journal);
                }
            }
        }

        /// <summary>
        /// Установка текущего препарата
        /// </summary>
        private void SetCurrentInjection()
        {
            // The name is written into the shared message object, which GetInjectionCode then adds
            // to the journal.
            message.Text = " Препарат: " + currInjection.Name;
            message.Time = textTimer.Text;
            labelStatus.Text = message.Text;
        }

        /// <summary>
        /// Установка сообщения о некорректном вводе препарата
        /// </summary>
        private void SetIncorrectInjectionInput()
        {
            // Both a repeated group and a repeated code end up here with the same reason.
            string reason = "Неверный порядок ввода инъекций";
            message.Text = reason;
            message.Time = textTimer.Text;
            journal.Add(message);
            CompleteTrainig(reason, "Провалено", journal);
        }
        /// <summary>
        /// Обработчик нажатия кнопки "Настройки"
        /// </summary>
        private void ButtonSetting_Click(object sender, RoutedEventArgs e)
        {
            // The settings window receives the live scanner instance.
            var settingWindow = new SettingWindow(this, barCodeScanner);
            settingWindow.Closing += SettingWindowOnClosing;
            settingWindow.Show();
        }
        /// <summary>
        /// Окно настроек закрылось 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="cancelEventArgs"></param>
        private static void SettingWindowOnClosing(object sender, System.ComponentModel.CancelEventArgs cancelEventArgs)
        {
        }
        /// <summary>
        /// Обработчик нажатия кнопки "Результаты"
        /// </summary>
        private void ButtonResult_Click(object sender, RoutedEventArgs e)
        {
            // Switching to results re-enables the trainer button, swaps the highlighted icon and
            // reloads all saved students from the database.
            trainer.IsEnabled = true;
            Image img = new Image();
            img.Source = new BitmapImage(new Uri(trainingIcon));
            img.Width = 70;
            trainer.Content = img;
            Image img2 = new Image();
            img2.Source = new BitmapImage(new Uri(result_pickedIcon));
            img2.Height = 70;
            img2.Width = 70;
            result.Content = img2;
            AuthorizationGRID.Visibility = Visibility.Hidden;
            ResultGrid.Visibility = Visibility.Visible;
            dataGridResult.ItemsSource = DataBaseSQLite.GetStudents();
        }

        /// <summary>
        /// Обработчик нажатия кнопки "Очистить таблицу"
        /// </summary>
        private void ButtonClean_Click(object sender, RoutedEventArgs e)
        {
            // Both the results and the messages tables are emptied. The messages grid is cleared
            // because it showed data from the old rows.
            DataBaseSQLite.DeleteFromTable("Result");
            DataBaseSQLite.DeleteFromTable("Messages");
            dataGridMessages.ItemsSource = null;
            dataGridResult.ItemsSource = DataBaseSQLite.GetStudents();
        }

        /// <summary>
        /// Обработчик нажатия кнопки "Удалить(его) студента"
        /// </summary>
        private void ButtonDeleteStudent_Click(object sender, RoutedEventArgs e)
        {
            // Without a selected row there is nothing to delete.
            if (selectedStudent == null) return;
            DataBaseSQLite.DeleteStudent(selectedStudent.Id);
            dataGridResult.ItemsSource = DataBaseSQLite.GetStudents();
            dataGridMessages.ItemsSource = null;
        }

        /// <summary>
        /// Обработчик выбора студента в таблице результатов
        /// </summary>
        private void dataGridResult_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, for example after ItemsSource is
            // replaced.
            if (dataGridResult.SelectedIndex == -1) return;
            selectedStudent = dataGridResult.SelectedItem as Student;
            // The journal shown is the Messages list of the selected student.
            if (selectedStudent != null) dataGridMessages.ItemsSource = selectedStudent.Messages;
            else MessageBox.Show("Ошибка");
        }
        /// <summary>
        /// Обработчик нажатия кнопки "Вернуться домой"
        /// </summary>
        private void GoHome()
        {
            // The window is only hidden, not closed, so its state and scanner subscription remain.
            Hide();
        }

        private void ButtonStopTrainingHomeClick(object sender, RoutedEventArgs e)
        {
            // Stopping first saves the session as failed before the window is hidden.
            StopTraining();
            GoHome();
        }

        private void ButtonHomeClick(object sender, RoutedEventArgs e)
        {
            GoHome();
        }

        private void BackTrainig(object sender, RoutedEventArgs e)
        {
            // Going back during a session records it as closed and failed.
            StopTraining();
        }
        /// <summary>
        /// Обработчик нажатия кнопки "Выход"
        /// </summary>
        private void ButtonExit_Click(object sender, RoutedEventArgs e)
        {
            // The application shuts down without stopping a session.
            Application.Current.Shutdown();
        }

        private void ButtonExitFromTraning_Click(object sender, RoutedEventArgs e)
        {
            // The running session is saved as failed before the application shuts down.
            StopTraining();
            Application.Current.Shutdown();
        }

        private void ButtonBackToAuthorization(object sender, RoutedEventArgs e)
        {
            ResultGrid.Visibility = Visibility.Hidden;
            AuthorizationGRID.Visibility = Visibility.Visible;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        private void DiseaseComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DiseaseComboBox.SelectedItem != null)
            {
                // The selection is copied into Text because SetDisease_Click compares Text with
                // the patient's disease name.
                DiseaseComboBox.Text = DiseaseComboBox.SelectedItem.ToString();
                SetDisease.IsEnabled = true;
            }
        }

        private void SetDisease_Click(object sender, RoutedEventArgs e)
        {
            // The match is an exact string comparison, and only one attempt is allowed. A wrong
            // name ends the session at once.
            if (DiseaseComboBox.Text == patient.disease.Name)
            {
                message.Text = "Поставлен диагноз: " + patient.disease.Name;
                message.Time = textTimer.Text;
                journal.Add(message);
                labelStatus.Text = "Приступайте к лечению";
                DiseaseComboBox.IsEnabled = false;
                SetDisease.IsEnabled = false;
                // From here on, GetInjectionCode accepts drugs.
                IsTreatmentStart = true;
            }
            else
            {
                message.Text = "Ошибка постановки диагноза: " + DiseaseComboBox.Text;
                message.Time = textTimer.Text;
                journal.Add(message);
                CompleteTrainig("Неверный диагноз", "Провалено", journal);
            }
        }

        private void ManipulationFeedback(object sender, System.Windows.Input.ManipulationBoundaryFeedbackEventArgs e)
        {
            // Marking boundary feedback as handled keeps touch scrolling from moving the window at
            // the end of a list.
            e.Handled = true;
        }

        private void Trainer_OnClick(object sender, RoutedEventArgs e)
        {
            // This returns to the authorization form and restores the same icon state as
            // Window_Loaded.
            AuthorizationGRID.Visibility = Visibility.Visible;
            TraningGrid.Visibility = Visibility.Hidden;
            ResultGrid.Visibility = Visibility.Hidden;
            trainer.IsEnabled = false;
            Image img = new Image();
            img.Source = new BitmapImage(new Uri(training_pickedIcon));
            img.Width = 80;
            trainer.Content = img;
            Image img2 = new Image();
            img2.Source = new BitmapImage(new Uri(resultIcon));
            img2.Width = 70;
            result.Content = img2;
        }

        private void ButtonTheoryingClick(object sender, RoutedEventArgs e)
        {
            // The window is hidden and nothing else changes.
            Hide();
        }

        private void UIElement_OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            var scrollviewer = (ScrollViewer)sender;
            // Delta is positive when the wheel turns away from the user, so subtracting it scrolls
            // up, by 120 units for a typical notch. Marking the event handled stops parent
            // controls from scrolling too.
            scrollviewer.ScrollToVerticalOffset(scrollviewer.VerticalOffset - e.Delta);
            e.Handled = true;
        }
        /// <summary>
        /// Обработчик кнопки запуска Атласа
        /// </summary>
        private void Button_atlas_OnClick(object sender, RoutedEventArgs e)
        {
            // The atlas path is relative to the application folder. A failed start is ignored and
            // shows nothing.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, config.RunExePath);
            try
            {
                Process.Start(path);
            }
            catch
            {
                // ignored
            }
        }
        /// <summary>
        /// Обработчик кнопки выбора препарата
        /// </summary>
        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            // The selected list item goes through the same validation as a scanned code. With no
            // selection, the click does nothing.
            Injection injection = ListViewInjections.SelectedItem as Injection;
            if (injection != null)
            {
                GetInjectionCode(injection.Code);
            }
        }
    }
}
