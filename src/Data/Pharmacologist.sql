-- Схема и начальные данные базы тренажёра: DataBaseSQLite выполняет этот скрипт,
-- когда файла Data/Pharmacologist.db рядом с программой нет.
CREATE TABLE Disease (ID INTEGER PRIMARY KEY, Name TEXT NOT NULL, Description TEXT);
CREATE TABLE Symptom (ID INTEGER PRIMARY KEY, DiseaseID INTEGER NOT NULL, Anamnez TEXT NOT NULL);
CREATE TABLE Inspection (ID INTEGER PRIMARY KEY, SymptomID INTEGER NOT NULL, Path TEXT NOT NULL);
CREATE TABLE InjectionGroup (ID INTEGER PRIMARY KEY, Name TEXT NOT NULL);
CREATE TABLE Injection (ID INTEGER PRIMARY KEY, Name TEXT NOT NULL, Code TEXT NOT NULL UNIQUE, GroupID INTEGER);
-- Клинические рекомендации: группы препаратов болезни в порядке Num
CREATE TABLE Algoritm (DiseaseID INTEGER NOT NULL, GroupID INTEGER NOT NULL, Num INTEGER NOT NULL);
-- Результаты тренировок и журналы учеников
CREATE TABLE Result (ID INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT, GroupName TEXT, Date TEXT, DiseaseName TEXT, TimeResult TEXT, Result TEXT);
CREATE TABLE Messages (ID INTEGER PRIMARY KEY AUTOINCREMENT, ResultID INTEGER NOT NULL, Num INTEGER, Text TEXT, Time TEXT);

INSERT INTO Disease (ID, Name, Description) VALUES
(1, 'Анафилактический шок', 'Острая системная аллергическая реакция немедленного типа'),
(2, 'Гипертонический криз', 'Внезапное резкое повышение артериального давления');

INSERT INTO Symptom (ID, DiseaseID, Anamnez) VALUES
(1, 1, 'Анамнез: через несколько минут после укуса осы появились слабость, головокружение и чувство нехватки воздуха.' || char(10) ||
       'Клиника: кожа бледная, холодный пот, АД 70/40 мм рт. ст., пульс 120 в минуту, нитевидный.'),
(2, 1, 'Анамнез: во время внутримышечного введения пенициллина пациент пожаловался на зуд и жар во всём теле.' || char(10) ||
       'Клиника: генерализованная крапивница, отёк лица и губ, АД 80/50 мм рт. ст., частое поверхностное дыхание.'),
(3, 2, 'Анамнез: пациентка 58 лет страдает гипертонической болезнью, пропустила приём лекарств, внезапно появилась сильная головная боль.' || char(10) ||
       'Клиника: лицо гиперемировано, АД 210/120 мм рт. ст., тошнота, мелькание мушек перед глазами.');

INSERT INTO Inspection (SymptomID, Path) VALUES
(1, 'Images/anaphylaxis-1.png'),
(2, 'Images/anaphylaxis-2.png'),
(2, 'Images/anaphylaxis-3.png'),
(3, 'Images/hypertension-1.png');

INSERT INTO InjectionGroup (ID, Name) VALUES
(1, 'Адреномиметики'),
(2, 'Глюкокортикостероиды'),
(3, 'Антигистаминные препараты'),
(4, 'Ингибиторы АПФ'),
(5, 'Петлевые диуретики');

INSERT INTO Injection (ID, Name, Code, GroupID) VALUES
(1, 'Адреналин', '4601669001011', 1),
(2, 'Преднизолон', '4601669001028', 2),
(3, 'Дексаметазон', '4601669001035', 2),
(4, 'Хлоропирамин', '4601669001042', 3),
(5, 'Эналаприлат', '4601669001059', 4),
(6, 'Фуросемид', '4601669001066', 5),
(7, 'Метамизол натрия', '4601669001073', NULL),
(8, 'Дротаверин', '4601669001080', NULL),
(9, 'Атропин', '4601669001097', NULL);

INSERT INTO Algoritm (DiseaseID, GroupID, Num) VALUES
(1, 1, 1),
(1, 2, 2),
(1, 3, 3),
(2, 4, 1),
(2, 5, 2);
