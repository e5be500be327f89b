/*
 * Keeps one table of per-client settings in a local database and carries a record of it in the
 * stSettings struct. The constructor builds TableInfo, an ordered field list in which each field's
 * position equals its SettingsField number. That shared numbering drives the column reads in
 * GetList and the @Par parameters in UpdateRecord and AddRecord. stSettings packs many on/off
 * options into the integers Mask, Mask2 and PC_Mask through paired test and set methods, and
 * stores flicker timing as a frequency that GetPeriod and SetPeriod turn into a period.
 * UpdateRecord and AddRecord clamp the flicker values with the instance CheckSL before writing.
 * GetList, UpdateRecord, AddRecord and DeleteClientRecords each open their own connection and log
 * each caught failure with a code.
 */
using lanvavik;
using System;
using ADOX;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Text;
using System.Drawing;

namespace MISATIA
{
    /// <summary>
    /// Table access class built on CommonDB. It uses the inherited TableInfo list, CheckTable,
    /// CheckFields and the GetAll… query-text helpers together with the settings table name.
    /// </summary>
    public class SettingsDB:CommonDB
    {
        // Это определение для таблицы в базе
        private static string TableName = "TblSettings";
        /// <summary>
        /// CreateInfo runs first, so TableInfo already holds the complete field list when the
        /// inherited CheckFields call runs.
        /// </summary>
        public SettingsDB()
        {
            CreateInfo();
            CheckFields();
        }
        /// <summary>
        /// Delegates to the CommonDB overload with this class's table name and the current database
        /// name, and returns its result unchanged.
        /// </summary>
        public bool CheckTable()
        {
            return CheckTable(TableName, DataBaseProperties.DataBaseName());
        }
        // Задание структуры записи
        private void CreateInfo()
        {
           // One field descriptor is reused for every column. Any member that is not assigned
           // again, such as bPrimaryKey after the first column or Lng after a string column, keeps
           // its previous value for the next Add.
           DataBaseProperties.DataBaseField DF = new DataBaseProperties.DataBaseField();
           // The list is emptied before refilling, so calling CreateInfo again rebuilds the same
           // 58 entries instead of appending duplicates.
           TableInfo.Clear();
//  Индексный код записи
           DF.bPrimaryKey = true;
           // Position 0 is the key column. UpdateRecord and AddRecord start their parameter loops
           // at 1 and so never bind it; UpdateRecord uses it only in its WHERE clause.
           DF.Name = "SettingsID";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_LONG;
           DF.ODType = DbType.UnsignedInt;
           TableInfo.Add(DF);
// Код пациента
           DF.bPrimaryKey = false;
           // The lookup column that GetList and DeleteClientRecords filter on.
           DF.Name = "ClientID";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_INT;
           DF.ODType = DbType.Integer;
           TableInfo.Add(DF);
// Время вдоха в секундах
           DF.Name = "InhaleTime";
           // Timing values are stored as 16-bit columns but read into int fields of stSettings, so
           // any value outside −32768..32767 cannot be kept in the table.
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
           DF.ODType = DbType.SmallInt;
           TableInfo.Add(DF);
// Время выдоха в секундах
           DF.Name = "ExhaleTime";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
           DF.ODType = DbType.SmallInt;
           TableInfo.Add(DF);
// Время задержки после вдоха в секундах
           DF.Name = "HoldInhaleTime";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
           DF.ODType = DbType.SmallInt;
           TableInfo.Add(DF);
// Время задержки после выдоха в секундах
           DF.Name = "HoldExhaleTime";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
           DF.ODType = DbType.SmallInt;
           TableInfo.Add(DF);
//  Уровень сложности
           DF.Name = "DifLevel";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
           DF.ODType = DbType.SmallInt;
           TableInfo.Add(DF);
// Длительность сессии
           DF.Name = "SessionTime";
           // A 32-bit column, unlike the 16-bit timing columns above it.
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_LONG;
           DF.ODType = DbType.UnsignedInt;
           TableInfo.Add(DF);
// Битовая маска
// bit 0 inhale sound on
// bit 1 4 m/s sound on 2011
// bit 2 holler on
// bit 3 autostart on
// bit 4 autosave on
// bit 5 Don't show Next Now
// bit 6 SL Loop Low
// bit 7 SL Loop Med
// bit 8 SL Loop High
// bit 9 SL Loop Superb
// bit 10 Background Audio
// bit 11 Image On
           DF.Name = "Mask";
           // Stored as a 16-bit column. The highest bit that stSettings sets in Mask is 16384 (bit
           // 14), and all bits together give 32767, which still fits a signed 16-bit value.
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
           DF.ODType = DbType.SmallInt;
           TableInfo.Add(DF);
// Pacer ID : 
// 0 - square
// 1 - Circle
// 2 - Text
// 3 - PC
           DF.Name = "PacerId";
           // Read into stSettings.PacerId; the struct's comment there says it takes the place of
           // Reserve, yet Reserve keeps its own column next.
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
           DF.ODType = DbType.SmallInt;
           TableInfo.Add(DF);
// ScoreID : 
// 0 - vertical thermometer 
// 1 - crossing line 
// 2 - diagram 
           DF.Name = "ScoreId";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
           DF.ODType = DbType.SmallInt;
           TableInfo.Add(DF);

           // Still written and read at position 11, so it has to stay here even if nothing uses
           // its value, or every later position would shift.
           DF.Name = "Reserve";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
           DF.ODType = DbType.SmallInt;
           TableInfo.Add(DF);
// Строка остального это файлы
           DF.Name = "Low";
           // String columns carry a length in Lng. Here it is 200 characters, and the later PC_
           // text columns use 300 or 10.
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
           DF.ODType = DbType.BSTR;
           DF.Lng = 200;
           TableInfo.Add(DF);
// Middle
           DF.Name = "Med";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
           DF.ODType = DbType.BSTR;
           DF.Lng = 200;
           TableInfo.Add(DF);
// Hight
           DF.Name = "High";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
           DF.ODType = DbType.BSTR;
           DF.Lng = 200;
           TableInfo.Add(DF);
// Superb
           DF.Name = "Superb";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
           DF.ODType = DbType.BSTR;
           DF.Lng = 200;
           TableInfo.Add(DF);
// Таймер
           DF.Name = "AccTime";
           // stSettings(int) starts this at 120.
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
           DF.ODType = DbType.SmallInt;
           TableInfo.Add(DF);
// Диапазон BR
           DF.Name = "NeedBR";
           // A float column. GetList replaces any stored value below 4 with 6 when it reads a
           // record.
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_FLOAT;
           DF.ODType = DbType.Single;
           TableInfo.Add(DF);
// Image file
           DF.Name = "SL_Image";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
           DF.ODType = DbType.BSTR;
           DF.Lng = 200;
           TableInfo.Add(DF);
// FB Image
           DF.Name = "FB_Image";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
           DF.ODType = DbType.BSTR;
           DF.Lng = 200;
           TableInfo.Add(DF);
// Background Sound
           DF.Name = "BK_Sound";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
           DF.ODType = DbType.BSTR;
           DF.Lng = 200;
           TableInfo.Add(DF);
// Передельные значения для SC
           DF.Name = "SL_Score";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
           DF.ODType = DbType.SmallInt;
           TableInfo.Add(DF);
// FBScore
           DF.Name = "FB_Score";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
           DF.ODType = DbType.SmallInt;
           TableInfo.Add(DF);
// BK Sound Score
           DF.Name = "BK_Score";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
           DF.ODType = DbType.SmallInt;
           TableInfo.Add(DF);
// SL Text
           DF.Name = "SL_Text";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
           DF.ODType = DbType.BSTR;
           DF.Lng = 200;
           TableInfo.Add(DF);
// SL Image 2
           DF.Name = "SL_BkImage";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
           DF.ODType = DbType.BSTR;
           DF.Lng = 200;
           TableInfo.Add(DF);
// Mask 2
           DF.Name = "Mask2";
           // Mask2 is a full integer column, while Mask above is 16-bit. The struct uses only its
           // lowest three bits (Random, HRTFiltr, SLPersonalText).
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_INT;
           DF.ODType = DbType.Integer;
           TableInfo.Add(DF);
// Вероятность всплывания изображения
           DF.Name = "ScoreAvr";
           // The column is named ScoreAvr, but the struct field that maps to it is ScoreAvrSL.
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_INT;
           DF.ODType = DbType.Integer;
           TableInfo.Add(DF);
// Длительность мелькания
           DF.Name = "SL_Duration";
           // Read into stSettings.SL_Duration. The instance CheckSL keeps it between 0 and the
           // current period before each write.
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_INT;
           DF.ODType = DbType.Integer;
           TableInfo.Add(DF);
// Частост мелькания
           DF.Name = "SL_Freq";
           // Read into stSettings._SL_Freq. The instance CheckSL clamps it to 0.1..1 before each
           // write, which bounds the period from GetPeriod to 1000..10000.
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_FLOAT;
           DF.ODType = DbType.Single;
           TableInfo.Add(DF);
// Прозрачность
           DF.Name = "SL_Opacity";
           // Clamped to 0..1 by the instance CheckSL before saving; stSettings(int) starts it at
           // 0.1.
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_FLOAT;
           DF.ODType = DbType.Single;
           TableInfo.Add(DF);
// ARGB Цвет
           DF.Name = "SL_Color";
           // Holds the signed int that Color.ToArgb returns, which is why the column is a plain
           // integer.
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_INT;
           DF.ODType = DbType.Integer;
           TableInfo.Add(DF);
// Вероятность всплывания изображения по компьютеру с телефона
           DF.Name = "ScoreAvrAT";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_INT;
           DF.ODType = DbType.Integer;
           TableInfo.Add(DF);
// Вероятность всплывания изображения с фидбека по компьютеру порог
           DF.Name = "ScoreAvrFB";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_INT;
           DF.ODType = DbType.Integer;
           TableInfo.Add(DF);
// Задержка в мелькании
           DF.Name = "SL_Delay";
           // The static CheckSL limits this to 0..100 and to no more than the period.
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_INT;
           DF.ODType = DbType.Integer;
           TableInfo.Add(DF);
// Персональный текст в мелькании
           DF.Name = "SL_PersonalText";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
           DF.ODType = DbType.BSTR;
           DF.Lng = 200;
           TableInfo.Add(DF);
// Маска для пейсинга
// 0 - Говорящий кружочек
// 1 - Движущий текст (Уровень дыхания)
// 2 - Увеличивающийся текст ( Инфо )
// 3 - Пропадающий текст ( Легенда ) 
           DF.Name = "PC_Mask";
           // Holds the PC_ option bits that stSettings tests and sets. stSettings(int) starts it
           // at 1, so only bit 0 is set in a fresh record.
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_INT;
           DF.ODType = DbType.Integer;
           TableInfo.Add(DF);
// Пример движущегося текста
// Max: 85% Ну давай, ты можешь больше  |  60% - 85% Браво, так держать  |  0% - 60% Да ну, совсем не весело
           DF.Name = "PC_MovingText";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
           DF.ODType = DbType.BSTR;
           // A 300-character string column, longer than the 200 used for the file names above.
           DF.Lng = 300;
           TableInfo.Add(DF);
// Файл с фоновой картинкой пейсинга
           DF.Name = "PC_BackgroundImage";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
           DF.ODType = DbType.BSTR;
           DF.Lng = 300;
           TableInfo.Add(DF);
// Максимальный размер
           DF.Name = "PC_ExpandingTextMaximizeSize";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
           DF.ODType = DbType.SmallInt;
           TableInfo.Add(DF);
// Минимальный размер
           DF.Name = "PC_ExpandingTextMinimizeSize";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
           DF.ODType = DbType.SmallInt;
           TableInfo.Add(DF);
// Файл с меняющейся картинкой
           DF.Name = "PC_FadingImage";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
           DF.ODType = DbType.BSTR;
           DF.Lng = 300;
           TableInfo.Add(DF);
// Минимальная непрозрачность
           DF.Name = "PC_FadingMinimalOpacity";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
           DF.ODType = DbType.SmallInt;
           TableInfo.Add(DF);
// Максимальная непрозрачность
           DF.Name = "PC_FadingMaximalOpacity";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
           DF.ODType = DbType.SmallInt;
           TableInfo.Add(DF);
// Цвет шрифта в движущему тексте
           DF.Name = "PC_MovingFontColor";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_INT;
           DF.ODType = DbType.Integer;
           TableInfo.Add(DF);
// Шрифт в движущему тексте
           DF.Name = "PC_MovingFontSize";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
           DF.ODType = DbType.SmallInt;
           TableInfo.Add(DF);
// Направление движения
// 0 - 7
           DF.Name = "PC_MovingDirection";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
           DF.ODType = DbType.SmallInt;
           TableInfo.Add(DF);
// Цвет шрифта в увеличивающемся тексте
           DF.Name = "PC_ExpandingFontColor";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_INT;
           DF.ODType = DbType.Integer;
           TableInfo.Add(DF);
// Слова увеличивающегося текста
// Split  20%  Расслабs  50% Let
           DF.Name = "PC_ExpandingText";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
           DF.ODType = DbType.BSTR;
           // Only 10 characters are declared for this text and for the PC_ texts after it,
           // including the inhale and exhale labels.
           DF.Lng = 10;
           TableInfo.Add(DF);
// Цвет шрифта пропадающего текста
           DF.Name = "PC_FadingFontColor";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_INT;
           DF.ODType = DbType.Integer;
           TableInfo.Add(DF);
// Размер шрифта пропадающего текста
           DF.Name = "PC_FadingFontSize";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
           DF.ODType = DbType.SmallInt;
           TableInfo.Add(DF);
// Текст пропадающего текста
           DF.Name = "PC_FadingText";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
           DF.ODType = DbType.BSTR;
           DF.Lng = 10;
           TableInfo.Add(DF);
// Что нужно говорить
           DF.Name = "PC_Inhale";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
           DF.ODType = DbType.BSTR;
           DF.Lng = 10;
           TableInfo.Add(DF);

           DF.Name = "PC_InhalePause";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
           DF.ODType = DbType.BSTR;
           DF.Lng = 10;
           TableInfo.Add(DF);

           DF.Name = "PC_Exhale";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
           DF.ODType = DbType.BSTR;
           DF.Lng = 10;
           TableInfo.Add(DF);

           DF.Name = "PC_ExhalePause";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
           DF.ODType = DbType.BSTR;
           DF.Lng = 10;
           TableInfo.Add(DF);

           DF.Name = "PC_MovingTextExhale";
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
           DF.ODType = DbType.BSTR;
           DF.Lng = 10;
           TableInfo.Add(DF);

           DF.Name = "PacerSoundFile";
           // The last field, at position 57. TableInfo.Count is 58, so the write loops run i from
           // 1 to 57.
           DF.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
           DF.ODType = DbType.BSTR;
           DF.Lng = 300;
           TableInfo.Add(DF);

        }
       /// <summary>
       /// A value type that holds one settings record. Methods take it by ref, so the clamping in
       /// CheckSL and the filling in GetList change the caller's copy. Fields that neither
       /// stSettings(int) nor GetList set keep the default null or zero.
       /// </summary>
       [Serializable]
       public struct stSettings
       {
            // Битовая маска для пэйсинга
            public int PC_Mask;
            // 0 - Говорящий кружочек
            public bool PC_StandardPacer()
            {
                // Tests bit 0 (value 1) of PC_Mask. Any set bit makes the AND nonzero, so a test
                // of "> 0" is enough.
                return ((PC_Mask & 1) > 0);
            }
            public void PC_StandardPacer_Set(bool flag)
            {
                // ORs bit 0 into PC_Mask when flag is true. The other PC_ setters below follow the
                // same pattern with their own bit.
                if (flag)
                {
                    PC_Mask |= 1;
                }
            }

            // 1 - Увеличивающийся текст
            public bool PC_ExpandingText()
            {
                // Bit 1 (value 2). For example, a PC_Mask of 3 makes both PC_StandardPacer and
                // PC_ExpandingText return true.
                return ((PC_Mask & 2) > 0);
            }
            public void PC_ExpandingText_Set(bool flag)
            {
                if (flag)
                {
                    PC_Mask |= 2;
                }
            }

            // 2 - Увеличивающийся текст Random
            public bool PC_ExpandingTextRandom()
            {
                // Bit 2 (value 4).
                return ((PC_Mask & 4) > 0);
            }
            public void PC_ExpandingTextRandom_Set(bool flag)
            {
                if (flag)
                {
                    PC_Mask |= 4;
                }
            }

            // 3 - Фоновая кртинка пэйсинга
            public bool PC_UseFadingImage()
            {
                // Bit 3 (value 8).
                return ((PC_Mask & 8) > 0);
            }
            public void PC_UseFadingImage_Set(bool flag)
            {
                if (flag)
                {
                    PC_Mask |= 8;
                }
            }

            // 4 - Текст появляется и пропадает случайным образом
            public bool PC_FadingTextRandom()
            {
                // Bit 4 (value 16).
                return ((PC_Mask & 16) > 0);
            }
            public void PC_FadingTextRandom_Set(bool flag)
            {
                if (flag)
                {
                    PC_Mask |= 16;
                }
            }

            // 5 - Текст который появляется и пропадает поочередно
            public bool PC_FadingText()
            {
                // Bit 5 (value 32).
                return ((PC_Mask & 32) > 0);
            }
            public void PC_FadingText_Set(bool flag)
            {
                if (flag)
                {
                    PC_Mask |= 32;
                }
            }

            // 6 - Голосящему кружочку не наносится текст
            public bool PC_TextInBall()
            {
                // Bit 6 (value 64).
                return ((PC_Mask & 64) > 0);
            }
            public void PC_TextInBall_Set(bool flag)
            {
                if (flag)
                {
                    PC_Mask |= 64;
                }
            }

            // 7 - Цвет шрифта меняется с уровнем
            public bool PC_FontChangeColor()
            {
                // Bit 7 (value 128).
                return ((PC_Mask & 128) > 0);
            }
            public void PC_FontChangeColor_Set(bool flag)
            {
                if (flag)
                {
                    PC_Mask |= 128;
                }
            }

            // 8 - Текст пэйсинга (1-й или 2й)
            public bool PC_TextPacer()
            {
                // Bit 8 (value 256).
                return ((PC_Mask & 256) > 0);
            }
            public void PC_TextPacer_Set(bool flag)
            {
                if (flag)
                {
                    PC_Mask |= 256;
                }
            }


            // 9 - Фоновое Аудио имеет приоритет
            public bool BB_TrainingAudioOn()
            {
                // Bit 9 (value 512) of PC_Mask, not of Mask. Mask uses the same value 512 for
                // LoopSuperb.
                return ((PC_Mask & 512) > 0);
            }
            public void BB_TrainingAudioOn_Set(bool flag)
            {
                if (flag)
                {
                    PC_Mask |= 512;
                }
            }

            // 10 - Фоновое аудио информация по 5 с.
            public bool BB_TrainingAudio5()
            {
                // Bit 10 (value 1024) of PC_Mask. It does not affect the BkAudio bit, which has
                // the same value in Mask.
                return ((PC_Mask & 1024) > 0);
            }
            public void BB_TrainingAudio5_Set(bool flag)
            {
                if (flag)
                {
                    PC_Mask |= 1024;
                }
            }




            // Длительность мельканий
            public int SL_Duration ;
            // Логическая частота
            public float _SL_Freq;

            // Прозрачность
            public float SL_Opacity ;
            // ARGB Цвет 
            public int SL_Color ;
            /// <summary>
            /// These three strings and FB_Image and BK_Sound start as empty strings in
            /// stSettings(int). The write loops turn a null string into an empty one.
            /// </summary>
            public string SL_Text ;
            public string SL_Image ;
            public string SL_BkImage ;

            public string FB_Image;
            public string BK_Sound;
            // Границы для SL песика
            public int SL_Score;
            public int FB_Score;
            public int BK_Score;

            /// <summary>
            /// Not written by UpdateRecord or AddRecord. It selects the row in UpdateRecord's WHERE
            /// clause, and GetList fills it from the database.
            /// </summary>
            public int SettingsID ;
            public int ClientID ;
            public int InhaleTime ;
            public int ExhaleTime ;
            public int HoldInhaleTime ;
            public int HoldExhaleTime;
            public int DifLevel ;
            public int SessionTime ;
            /// <summary>
            /// Option bits that the PacerAudio through Continue methods below test and set, bits 0
            /// to 14.
            /// </summary>
            public int Mask ;
            public int PacerId; // Взамен Reserve
            public int ScoreId ;
            public int Reserve ;
            public int AccTime ;
            public string Low;
            public string Med;
            public string High;
            public string Superb;
            public float NeedBR;
            /// <summary>
            /// Option bits that Random, HRTFiltr and SLPersonalText test and set, bits 0 to 2.
            /// </summary>
            public int Mask2;
            // Вероятность всплывания изображения
            public int ScoreAvrSL;
            public int ScoreAvrAT;
            public int ScoreAvrFB;
            public string SL_PersonalText ;
            // Scoreless Delay 
            public int SL_Delay;

            // Пример движущегося текста
            // Max: 85% Ну давай, ты можешь больше  |  60% - 85% Браво, так держать  |  0% - 60% Да ну, совсем не весело
            public string PC_MovingText;
            // Файл с фоновой картинкой пейсинга
            public string PC_BackgroundImage;
            // Максимальный размер
            public int PC_ExpandingTextMaximizeSize;
            // Минимальный размер
            public int PC_ExpandingTextMinimizeSize;
            // Файл с меняющейся картинкой
            public string PC_FadingImage;
            // Минимальная непрозрачность
            public int PC_FadingMinimalOpacity;
            // Максимальная непрозрачность
            public int PC_FadingMaximalOpacity;
            // Цвет шрифта в движущему тексте
            public int PC_MovingFontColor;
            // Шрифт в движущему тексте
            public int PC_MovingFontSize;
            // Направление движения
            // 0 - 7
            public int PC_MovingDirection;
            // Цвет шрифта в увеличивающемся тексте
            public int PC_ExpandingFontColor;
            // Слова увеличивающегося текста
            // Split  20%  Расслабs  50% Let
            public string PC_ExpandingTextStr;
            // Цвет шрифта пропадающего текста
            public int PC_FadingFontColor;
            // Размер шрифта пропадающего текста
            public int PC_FadingFontSize;
            // Текст пропадающего текста
            public string PC_FadingTextStr;

            // Что нужно говорить
            public string PC_Inhale;
            public string PC_InhalePause;
            public string PC_Exhale;
            public string PC_ExhalePause;
            public string PC_MovingTextExhale;

            public string PacerSoundFile;

            /// <summary>
            /// Turns the stored frequency into a period by dividing 1000 by it and rounding up. For
            /// example, a frequency of 0.4 gives 1000 / 0.4 = 2500.
            /// </summary>
            public int GetPeriod()
            {
                int Period = 1000;
                // A zero or negative frequency would give no usable quotient, so the plain value
                // 1000 is returned instead.
                if (_SL_Freq > 0)
                {
                    float ffPeriod = (float)Period / _SL_Freq;
                    // Math.Ceiling rounds any fractional part up. A frequency of 0.3 gives
                    // 3333.3…, so the method returns 3334.
                    return (int)Math.Ceiling(ffPeriod);
                }
                else
                {
                    return Period;
                }
            }
            /// <summary>
            /// The inverse of GetPeriod. For example, SetPeriod(2000) stores 0.5, and GetPeriod
            /// then returns 2000 again.
            /// </summary>
            public void SetPeriod(int Period)
            {
                float fMag = 1000;
                // A zero or negative period leaves _SL_Freq as it was, which avoids dividing by
                // zero.
                if (Period > 0)
                {
                    _SL_Freq = fMag / Period;
                }
            }

            /// <summary>
            /// C# requires a struct constructor to assign every field, so this body gives each
            /// field a starting value. Strings start empty rather than null.
            /// </summary>
            public stSettings(int V)
            {
                SL_Duration = 10;
                // A frequency of 1 makes GetPeriod return 1000, the shortest period the static
                // CheckSL accepts.
                _SL_Freq = (float)1;
                SL_Opacity = (float)1 / 10;
                // Stored as its ToArgb integer, the same form the SL_Color column holds.
                SL_Color = Color.Blue.ToArgb();
                SL_Text = "";
                SL_Image = "";
                SL_BkImage = "";

                FB_Image = "";
                BK_Sound = "";

                SL_Score = 50;
                FB_Score = 50;
                BK_Score = 50;

                SettingsID = 0;
                ClientID = 0 ;
                InhaleTime = 4 ;
                ExhaleTime = 6 ;
                HoldInhaleTime = 1 ;
                HoldExhaleTime = 2 ;
                DifLevel = 0 ;
                AccTime = 120;
                SessionTime = 0 ;
                Mask = 0 ;
                PacerId = 0 ;
                ScoreId = 0 ;
                Reserve = 0 ;
                Low = "" ;
                Med = "" ;
                High = "" ;
                Superb = "" ;
                NeedBR = 6;
                Mask2 = 0;
                ScoreAvrSL = 0;
                ScoreAvrAT = 0;
                ScoreAvrFB = 0;
                SL_PersonalText = "";
                SL_Delay = 0;
                // A fresh record starts with only bit 0 of PC_Mask set, so PC_StandardPacer() is
                // true and every other PC_ test is false.
                PC_Mask = 1;
                PC_MovingText = "";
                PC_BackgroundImage = "";
                PC_ExpandingTextMaximizeSize = 100;
                PC_ExpandingTextMinimizeSize = 50;
                PC_FadingImage = "";
                PC_FadingMinimalOpacity = 0;
                PC_FadingMaximalOpacity = 100;
                PC_MovingFontColor = 0;
                PC_MovingFontSize = 10;
                PC_MovingDirection = 0;
                PC_ExpandingFontColor = 0 ;
                PC_ExpandingTextStr = "";
                PC_FadingFontColor = 0;
                PC_FadingFontSize = 10;
                PC_FadingTextStr = "";

                // Starting texts for the pacer phases. The struct does not check them against the
                // 10-character length that CreateInfo declares for these columns.
                PC_Inhale = "Inhale";
                PC_InhalePause = "Pause";
                PC_Exhale = "Inhale";
                PC_ExhalePause = "Pause";
                PC_MovingTextExhale = "Exhale";

                PacerSoundFile = "";

            }
            // Маска 2 для SL
            public bool Random()
            {
                // Bit 0 of Mask2. The Mask2 and Mask setters below only OR their bit in, so a flag
                // is cleared only by assigning the mask directly.
                return ((Mask2 & 1) > 0);
            }
            public void SetRandom()
            {
                Mask2 |= 1;
            }
            public bool HRTFiltr()
            {
                return ((Mask2 & 2) > 0);
            }
            public void SetHRTFiltr()
            {
                Mask2 |= 2;
            }
            public bool SLPersonalText()
            {
                return ((Mask2 & 4) > 0);
            }
            public void SetSLPersonalText()
            {
                Mask2 |= 4;
            }

            /// <summary>
            /// Bits of Mask, tested and set in pairs from bit 0 (value 1) up to bit 14 (value
            /// 16384) for Continue.
            /// </summary>
            public bool PacerAudio()
            {
                return ((Mask & 1) > 0);
            }
            public void SetPacerAudio()
            {
                Mask |= 1;
            }
            public bool ScoreAudio()
            {
                return ((Mask & 2) > 0);
            }
            public void SetScoreAudio()
            {
                Mask |= 2;
            }
            public bool ShowPacer()
            {
                return ((Mask & 4) > 0);
            }
            public void SetShowPacer()
            {
                Mask |= 4;
            }
            public bool AutoStart()
            {
                return ((Mask & 8) > 0);
            }
            public void SetAutoStart()
            {
                Mask |= 8;
            }
            public bool AutoSave()
            {
                return ((Mask & 16) > 0);
            }
            public void SetAutoSave()
            {
                Mask |= 16;
            }
            /// <summary>
            /// Inverted test: it returns true while bit 5 (value 32) is clear. For example, Mask =
            /// 32 makes ShowNext false, and Mask = 0 makes it true.
            /// </summary>
            public bool ShowNext()
            {
                return ((Mask & 32) == 0);
            }
            /// <summary>
            /// Sets bit 5, which turns ShowNext off.
            /// </summary>
            public void DontShowNext()
            {
                Mask |= 32;
            }

            public bool LoopLow()
            {
                return ((Mask & 64) > 0);
            }
            public void SetLoopLow()
            {
                Mask |= 64;
            }
            public bool LoopMed()
            {
                return ((Mask & 128) > 0);
            }
            public void SetLoopMed()
            {
                Mask |= 128;
            }
            public bool LoopHigh()
            {
                return ((Mask & 256) > 0);
            }
            public void SetLoopHigh()
            {
                Mask |= 256;
            }
            public bool LoopSuperb()
            {
                return ((Mask & 512) > 0);
            }
            public void SetLoopSuperb()
            {
                Mask |= 512;
            }
            public bool BkAudio()
            {
                return ((Mask & 1024) > 0);
            }
            public void SetBkAudio()
            {
                Mask |= 1024;
            }
            public bool SLImage()
            {
                return ((Mask & 2048) > 0);
            }
            public void SetSLImage()
            {
                Mask |= 2048;
            }
            public bool SLText()
            {
                return ((Mask & 4096) > 0);
            }
            public void SetSLText()
            {
                Mask |= 4096;
            }
            public bool FBImage()
            {
                return ((Mask & 8192) > 0);
            }
            public void SetFBImage()
            {
                Mask |= 8192;
            }
            /// <summary>
            /// Bit 14 (value 16384) is the highest Mask bit used here. Combined with all the lower
            /// bits, Mask reaches 32767, the largest value its 16-bit column holds.
            /// </summary>
            public bool Continue()
            {
                return ((Mask & 16384) > 0);
            }
            public void SetContinue()
            {
                Mask |= 16384;
            }

            /// <summary>
            /// Checks a proposed period, duration and delay without changing any field. It stops at
            /// the first rule that fails, puts its text in Err and returns false; if all rules
            /// pass, Err is "OK" and the result is true.
            /// </summary>
            public static bool CheckSL( int SLPeriod, float SLDuration , int SLDelay , bool bPersonal,ref string Err)
            {
                if (SLDelay < 0)
                {
                    Err = "Delay<0";
                    return false;
                }
                // The delay may be neither longer than the period nor above 100, whichever is
                // smaller. With a period of 1000, a delay of 150 fails on the 100 limit.
                if (SLDelay>SLPeriod || SLDelay>100)
                {
                    Err = "Delay>0 or Delay>100";
                    return false;
                }
                // The period must lie in 1000..10000, the same range GetPeriod yields once the
                // instance CheckSL has clamped the frequency to 0.1..1.
                if ( SLPeriod >10000 )
                {
                    Err = "Period>10000";
                    return false;
                }
                if ( SLPeriod<1000 )
                {
                    Err = "Period<1000";
                    return false;
                }
                if ( SLDuration < 0 )
                {
                    Err = "Duration<0";
                    return false;
                }
                // The duration is capped at the period and at 2000. With a period of 5000, a
                // duration of 2500 fails on the 2000 cap.
                if (SLDuration > SLPeriod || SLDuration>2000 )
                {
                    Err = "Duration>Period or Duration>2000";
                    return false;
                }
                // Only when bPersonal is true must two durations plus the delay fit in one period.
                // For example, period 1000, duration 450 and delay 50 gives 950 and passes, while
                // duration 500 gives 1050 and fails.
                if (bPersonal)
                if ((2.0*SLDuration + SLDelay)>SLPeriod)
                {
                    Err = "2*Duration+Delay > Period";
                    return false;
                }
                Err = "OK";
                return true;
            }


            /// <summary>
            /// Returns the stored frequency itself, not the period that GetPeriod computes from it.
            /// </summary>
            public float GetFreq()
            {
                return _SL_Freq;
            }


            /// <summary>
            /// Clamps the record's flicker values in place and returns nothing. UpdateRecord and
            /// AddRecord call it first, so what they store is always within these limits.
            /// </summary>
            public void CheckSL()
            {
                // Keeps the frequency in 0.1..1. For example, 2.5 becomes 1 and 0.05 becomes 0.1,
                // which bounds the period to 1000..10000.
                if ( _SL_Freq < 0.1f )
                {
                    _SL_Freq = 0.1f;
                }
                if ( _SL_Freq > 1 )
                {
                    _SL_Freq = 1;
                }

                // Computed without rounding up, unlike GetPeriod. A frequency of 0.3 gives 3333.33
                // here.
                float fPeriod = 1000 / _SL_Freq;
                if ( SL_Duration < 0)
                {
                    SL_Duration = 0;
                }
                // A duration longer than one period is cut to the whole part of the period. For
                // example, at frequency 0.3 a duration of 5000 becomes 3333.
                if ( SL_Duration > fPeriod)
                {
                    SL_Duration = (int)fPeriod;
                }
                // Keeps the opacity in 0..1.
                if (SL_Opacity < 0)
                {
                    SL_Opacity = 0;
                }
                if (SL_Opacity > 1)
                {
                    SL_Opacity = 1;
                }

            }

       }
        // Номера полей записи в таблице
        public enum SettingsField : int
        {
            /// <summary>
            /// Each number is the position of that field in TableInfo as CreateInfo adds it, and
            /// the switches in UpdateRecord and AddRecord use the same numbers. Inserting a field
            /// means renumbering both this enum and the order of the Adds.
            /// </summary>
            SF_SettingsID = 0,
            SF_ClientID = 1,
            SF_InhaleTime = 2,
            SF_ExhaleTime = 3,
            SF_HoldInhaleTime = 4,
            SF_HoldExhaleTime = 5,
            SF_DifLevel = 6,
            SF_SessionTime = 7,
            SF_Mask = 8,
            SF_PacerId = 9,
            SF_ScoreId = 10,
            SF_Reserve = 11,
            SF_Low = 12,
            SF_Med = 13,
            SF_High = 14,
            SF_Superb = 15,
            SF_AccTime = 16,
            SF_NeedBR = 17,
            SF_SL_Image = 18,
            SF_FB_Image = 19,
            SF_BK_Sound = 20,
            SF_SL_Score = 21,
            SF_FB_Score = 22,
            SF_BK_Score = 23,
            SF_SL_Text = 24,
            SF_SL_BkImage = 25,
            SF_Mask2 = 26,
            SF_ScoreAvrSL = 27,
            SF_Duration = 28,
            SF_Freq = 29,
            SF_Opacity = 30,
            SF_Color = 31,
            SF_ScoreAvrAT = 32,
            SF_ScoreAvrFB = 33,
            SF_SL_Delay = 34,
            SF_SL_PersonalText = 35,
            SF_PC_Mask = 36,
            SF_PC_MovingText = 37,
            SF_PC_BackgroundImage = 38,
            SF_PC_ExpandingTextMaximizeSize = 39,
            SF_PC_ExpandingTextMinimizeSize = 40,
            SF_PC_FadingImage = 41,
            SF_PC_FadingMinimalOpacity = 42,
            SF_PC_FadingMaximalOpacity = 43,
            SF_PC_MovingFontColor = 44,
            SF_PC_MovingFontSize = 45,
            SF_PC_MovingDirection = 46,
            SF_PC_ExpandingFontColor = 47,
            SF_PC_ExpandingText = 48,
            SF_PC_FadingFontColor = 49,
            SF_PC_FadingFontSize = 50,
            SF_PC_FadingText = 51,
            SF_PC_Inhale = 52,
            SF_PC_InhalePause = 53,
            SF_PC_Exhale = 54,
            SF_PC_ExhalePause = 55,
            SF_PC_MovingTextExhale = 56,
            /// <summary>
            /// The last value, 57. The write loops stop just before TableInfo.Count, which is 58.
            /// </summary>
            SF_PacerSoundFile = 57
        }
        // Заполняет структуру stSettings полями, имеющимися в базе
        // для заданного ClientID
        public bool GetList(long ClientID, ref stSettings Data)
        {
            // Remains false if no row matches the client or an exception is caught, and in either
            // case Data keeps the values it came in with.
            bool bRes = false;

            DConnection Conn = new DConnection();
            Conn.ConnectionString(DataBaseProperties.DataBaseName());
            try
            {
                // Selects every column for one client. The ClientID number is written straight
                // into the query text, and the rows that match are not ordered.
                string strQwery =  "SELECT " +
                                   GetAllFields() +
                                   " FROM "+TableName +
                                   " WHERE "+TableName+".ClientID = "+ClientID.ToString();

                DCommand MyCommand = new DCommand(strQwery, Conn);
                Conn.Open();
                DReader MyReader;
                MyReader = MyCommand.ExecuteReader();
                int i;
                // Only one row is read. If several rows share this ClientID, the first one the
                // reader returns fills Data and the rest are ignored.
                if (MyReader.Read())
                {
                     i = 0;
                     // The same i starts at 0 and is passed by ref to every GetPole call. Each
                     // call names its column by SettingsField number, which is the same as its
                     // position in TableInfo.
                     Data.SettingsID = (int)DataBaseProperties.GetPole(ref MyReader , ref TableInfo, (int)SettingsField.SF_SettingsID, ref i);
                     Data.ClientID = (int)DataBaseProperties.GetPole( ref MyReader , ref TableInfo ,  (int)SettingsField.SF_ClientID, ref i);
                     Data.InhaleTime = (int)DataBaseProperties.GetPole( ref MyReader , ref TableInfo ,  (int)SettingsField.SF_InhaleTime, ref i);
                     Data.ExhaleTime = (int)DataBaseProperties.GetPole( ref MyReader , ref TableInfo ,  (int)SettingsField.SF_ExhaleTime, ref i);
                     Data.HoldInhaleTime = (int)DataBaseProperties.GetPole( ref MyReader, ref TableInfo, (int)SettingsField.SF_HoldInhaleTime, ref i);
                     Data.HoldExhaleTime = (int)DataBaseProperties.GetPole( ref MyReader , ref TableInfo, (int)SettingsField.SF_HoldExhaleTime, ref i);
                     Data.DifLevel = (int)DataBaseProperties.GetPole( ref MyReader , ref TableInfo ,  (int)SettingsField.SF_DifLevel, ref i);
                     Data.SessionTime = (int)DataBaseProperties.GetPole( ref MyReader , ref TableInfo , (int)SettingsField.SF_SessionTime, ref i);
                     Data.Mask = (int)DataBaseProperties.GetPole( ref MyReader , ref TableInfo , (int)SettingsField.SF_Mask, ref i);
                     Data.PacerId = (int)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_PacerId, ref i);
                     Data.ScoreId = (int)DataBaseProperties.GetPole( ref MyReader , ref TableInfo , (int)SettingsField.SF_ScoreId, ref i);
                     Data.Reserve = (int)DataBaseProperties.GetPole( ref MyReader , ref TableInfo , (int)SettingsField.SF_Reserve, ref i);
                     Data.Low = (string)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_Low, ref i);
                     Data.Med = (string)DataBaseProperties.GetPole(ref MyReader , ref TableInfo , (int)SettingsField.SF_Med, ref i);
                     Data.High = (string)DataBaseProperties.GetPole(ref MyReader , ref TableInfo , (int)SettingsField.SF_High, ref i);
                     Data.Superb = (string)DataBaseProperties.GetPole(ref MyReader , ref TableInfo, (int)SettingsField.SF_Superb, ref i);
                     Data.AccTime = (int)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_AccTime, ref i);
                     Data.NeedBR = (float)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_NeedBR, ref i);
                     // A stored value below 4 is replaced by 6, the value stSettings(int) also
                     // starts with. For example, 0 becomes 6, while 5.5 is kept.
                     if (Data.NeedBR < 4)
                     {
                         Data.NeedBR = 6;
                     }

                     Data.SL_Image = (string)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_SL_Image, ref i);

                     Data.FB_Image = (string)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_FB_Image, ref i);
                     Data.BK_Sound = (string)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_BK_Sound, ref i);

                     Data.SL_Score = (int)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_SL_Score, ref i);
                     Data.FB_Score = (int)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_FB_Score, ref i);
                     Data.BK_Score = (int)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_BK_Score, ref i);

                     Data.SL_Text = (string)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_SL_Text, ref i);
                     Data.SL_BkImage = (string)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_SL_BkImage, ref i);

                     Data.Mask2 = (int)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_Mask2, ref i);

                     Data.ScoreAvrSL = (int)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_ScoreAvrSL, ref i);

                     Data.SL_Duration = (int)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_Duration, ref i);
                     // The raw frequency is read here without clamping. Only UpdateRecord and
                     // AddRecord run CheckSL, so a record that was just loaded can still hold a
                     // frequency outside 0.1..1.
                     Data._SL_Freq = (float)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_Freq, ref i);

                     Data.SL_Opacity = (float)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_Opacity, ref i);
                     Data.SL_Color = (int)DataBaseProperties.GetPole( ref MyReader, ref TableInfo, (int)SettingsField.SF_Color, ref i);

                     Data.ScoreAvrAT = (int)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_ScoreAvrAT, ref i);
                     Data.ScoreAvrFB = (int)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_ScoreAvrFB, ref i);

                     Data.SL_Delay = (int)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_SL_Delay, ref i);

                     Data.SL_PersonalText = (string)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_SL_PersonalText, ref i);


                     Data.PC_Mask = (int)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_PC_Mask, ref i);
                     Data.PC_MovingText = (string)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_PC_MovingText, ref i);
                     Data.PC_BackgroundImage = (string) DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_PC_BackgroundImage, ref i);
                     Data.PC_ExpandingTextMaximizeSize = (int)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_PC_ExpandingTextMaximizeSize, ref i);
                     Data.PC_ExpandingTextMinimizeSize = (int)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_PC_ExpandingTextMinimizeSize, ref i);

                     Data.PC_FadingImage = (string)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_PC_FadingImage, ref i);
                     Data.PC_FadingMinimalOpacity = (int)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_PC_FadingMinimalOpacity, ref i);
                     Data.PC_FadingMaximalOpacity = (int)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_PC_FadingMaximalOpacity, ref i);

                     Data.PC_MovingFontColor = (int)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_PC_MovingFontColor, ref i);
                     Data.PC_MovingFontSize = (int)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_PC_MovingFontSize, ref i);
                     Data.PC_MovingDirection = (int)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_PC_MovingDirection, ref i);

                     Data.PC_ExpandingFontColor = (int)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_PC_ExpandingFontColor, ref i);
                     Data.PC_ExpandingTextStr = (string)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_PC_ExpandingText, ref i);

                     Data.PC_FadingFontColor = (int)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_PC_FadingFontColor, ref i);
                     Data.PC_FadingFontSize = (int)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_PC_FadingFontSize, ref i);
                     Data.PC_FadingTextStr = (string)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_PC_FadingText, ref i);


                     Data.PC_Inhale = (string)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_PC_Inhale, ref i);
                     Data.PC_InhalePause = (string)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_PC_InhalePause, ref i);
                     Data.PC_Exhale = (string)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_PC_Exhale, ref i);
                     Data.PC_ExhalePause = (string)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_PC_ExhalePause, ref i);
                     Data.PC_MovingTextExhale = (string)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_PC_MovingTextExhale, ref i);

                     Data.PacerSoundFile = (string)DataBaseProperties.GetPole(ref MyReader, ref TableInfo, (int)SettingsField.SF_PacerSoundFile, ref i);





                     // Set only after every field has been read, so a cast that throws partway
                     // through leaves the result false even though part of Data is already filled.
                     bRes = true;

                }
                // Runs whether or not a row was found. If an exception is thrown first, control
                // jumps to the catch and this line is skipped.
                MyReader.Close();
            }
            catch(Exception e)
            {
                // The log entry carries the prefix SDB10 and the code GL, so this failure can be
                // told apart from the others in the log.
                LogFile.Append("SDB10:"+e.Message+ " Code: GL"); 
                MessageBox.Show(StringRS.GetString(StringID.STR_TEXT3) + e.ToString());
            }
            finally
            {
                // The finally block closes the connection on every path, including after an
                // exception.
                Conn.Close();
            }
            return bRes;
        }
        // Обновление записи с ключом Str.SettingsID
        // по всей структуре Str
        public void UpdateRecord(ref stSettings Str)
        {
            // The caller's record is clamped in place before it is written, so the caller sees the
            // adjusted values afterwards too.
            Str.CheckSL();
            DConnection Conn = new DConnection();
            Conn.ConnectionString(DataBaseProperties.DataBaseName());

            // Создаем строку запроса
            DCommand MyCommand = new DCommand("Update " + TableName + " Set " +
                                      GetAllUpdateFields() + " WHERE " + TableName + ".SettingsID = " + Str.SettingsID.ToString()
                                      , Conn);
            // Инициализация параметров
            // начинаем с 1 поскольку первым параметром является первичный 
            // ключ который имеет значение по умолчанию

            DataBaseProperties.DataBaseField DF;
            // Builds one parameter for each TableInfo position from 1 to 57, in field order, with
            // each value taken from the matching stSettings field.
            for(int i = 1 ; i < TableInfo.Count ; i++)
            {
                // Сформировали параметр
                object obj = null;
                // The cast maps the loop index to its field. The SettingsID case is never reached,
                // because i starts at 1.
                switch ((SettingsField) i)
                {
                    case SettingsField.SF_SettingsID: obj = Str.SettingsID; break;
                    case SettingsField.SF_ClientID: obj = Str.ClientID; break;
                    case SettingsField.SF_InhaleTime: obj = Str.InhaleTime; break;
                    case SettingsField.SF_ExhaleTime: obj = Str.ExhaleTime; break;
                    case SettingsField.SF_HoldInhaleTime: obj = Str.HoldInhaleTime; break;
                    case SettingsField.SF_HoldExhaleTime: obj = Str.HoldExhaleTime; break;
                    case SettingsField.SF_AccTime: obj = Str.AccTime; break;
                    case SettingsField.SF_DifLevel: obj = Str.DifLevel; break;
                    case SettingsField.SF_SessionTime: obj = Str.SessionTime; break;
                    case SettingsField.SF_Mask: obj = Str.Mask; break;
                    case SettingsField.SF_PacerId: obj = Str.PacerId; break;
                    case SettingsField.SF_ScoreId: obj = Str.ScoreId; break;
                    case SettingsField.SF_Reserve: obj = Str.Reserve; break;
                    case SettingsField.SF_Low: obj = Str.Low; break;
                    case SettingsField.SF_Med: obj = Str.Med; break;
                    case SettingsField.SF_High: obj = Str.High; break;
                    case SettingsField.SF_Superb: obj = Str.Superb; break;
                    case SettingsField.SF_NeedBR: obj = Str.NeedBR; break;
                    case SettingsField.SF_SL_Image: obj = Str.SL_Image; break;
                    case SettingsField.SF_FB_Image: obj = Str.FB_Image; break;
                    case SettingsField.SF_BK_Sound: obj = Str.BK_Sound; break;
                    case SettingsField.SF_SL_Score: obj = Str.SL_Score; break;
                    case SettingsField.SF_FB_Score: obj = Str.FB_Score; break;
                    case SettingsField.SF_BK_Score: obj = Str.BK_Score; break;
                    case SettingsField.SF_SL_Text: obj = Str.SL_Text; break;
                    case SettingsField.SF_SL_BkImage: obj = Str.SL_BkImage; break;
                    case SettingsField.SF_Mask2: obj = Str.Mask2; break;
                    case SettingsField.SF_ScoreAvrSL: obj = Str.ScoreAvrSL; break;
                    case SettingsField.SF_Duration: obj = Str.SL_Duration ; break;
                    case SettingsField.SF_Freq: obj = Str._SL_Freq; break;
                    case SettingsField.SF_Opacity: obj = Str.SL_Opacity; break;
                    case SettingsField.SF_Color: obj = Str.SL_Color; break;
                    case SettingsField.SF_ScoreAvrAT: obj = Str.ScoreAvrAT; break;
                    case SettingsField.SF_ScoreAvrFB: obj = Str.ScoreAvrFB; break;
                    case SettingsField.SF_SL_Delay: obj = Str.SL_Delay; break;
                    case SettingsField.SF_SL_PersonalText: obj = Str.SL_PersonalText; break;
                    case SettingsField.SF_PC_Mask: obj = Str.PC_Mask; break;
                    case SettingsField.SF_PC_MovingText: obj = Str.PC_MovingText; break;
                    case SettingsField.SF_PC_BackgroundImage: obj = Str.PC_BackgroundImage; break;
                    case SettingsField.SF_PC_ExpandingTextMaximizeSize: obj = Str.PC_ExpandingTextMaximizeSize; break;
                    case SettingsField.SF_PC_ExpandingTextMinimizeSize: obj = Str.PC_ExpandingTextMinimizeSize; break;
                    case SettingsField.SF_PC_FadingImage: obj = Str.PC_FadingImage; break;
                    case SettingsField.SF_PC_FadingMinimalOpacity: obj = Str.PC_FadingMinimalOpacity; break;
                    case SettingsField.SF_PC_FadingMaximalOpacity: obj = Str.PC_FadingMaximalOpacity; break;
                    case SettingsField.SF_PC_MovingFontColor: obj = Str.PC_MovingFontColor; break;
                    case SettingsField.SF_PC_MovingFontSize: obj = Str.PC_MovingFontSize; break;
                    case SettingsField.SF_PC_MovingDirection: obj = Str.PC_MovingDirection; break;
                    case SettingsField.SF_PC_ExpandingFontColor: obj = Str.PC_ExpandingFontColor; break;
                    case SettingsField.SF_PC_ExpandingText: obj = Str.PC_ExpandingTextStr; break;
                    case SettingsField.SF_PC_FadingFontColor: obj = Str.PC_FadingFontColor; break;
                    case SettingsField.SF_PC_FadingFontSize: obj = Str.PC_FadingFontSize; break;
                    case SettingsField.SF_PC_FadingText: obj = Str.PC_FadingTextStr; break;
                    case SettingsField.SF_PC_Inhale: obj = Str.PC_Inhale; break;
                    case SettingsField.SF_PC_InhalePause: obj = Str.PC_InhalePause; break;
                    case SettingsField.SF_PC_Exhale: obj = Str.PC_Exhale; break;
                    case SettingsField.SF_PC_ExhalePause: obj = Str.PC_ExhalePause; break;
                    case SettingsField.SF_PC_MovingTextExhale: obj = Str.PC_MovingTextExhale; break;
                    case SettingsField.SF_PacerSoundFile: obj = Str.PacerSoundFile; break;
                }

                // The descriptor at the same position supplies the column's DbType, which decides
                // whether a null value is turned into an empty string.
                DF = (DataBaseProperties.DataBaseField)TableInfo[i];
                // Parameter names run @Par1 to @Par57, one for each position after the key.
                string strPName = "@Par" + i.ToString();
                // The parameter is created with the field's DbType as its initial value. That
                // value is replaced by obj a few lines below, so obj is what gets written.
                MyCommand.Command.Parameters.AddWithValue(strPName, DF.ODType);
                // String fields of a record made without stSettings(int) are still null, so for
                // string columns null is written as an empty string.
                if ( DF.ODType == DbType.BSTR || DF.ODType == DbType.VarChar)
                {
                    if ( obj == null)
                    {
                        obj = "";
                    }
                }
                MyCommand.Command.Parameters[strPName].Value = obj;
                obj = null;
            }
            // Opening and executing are guarded separately. Each failure is logged with its own
            // code, SDB11 or SDB12, and shown in a message box.
            try
            {
                Conn.Open();
            }
            catch (Exception e)
            {
                LogFile.Append("SDB11:"+e.Message+ " Code: UR"); MessageBox.Show(e.ToString());
            }
            try
            {
                MyCommand.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                LogFile.Append("SDB12:"+e.Message+ " Code: UR"); MessageBox.Show(e.ToString());
            }
            // Closed outside any finally block, after both try blocks have finished.
            Conn.Close();
        }
        // Добавление записи с заполнением из структуры
        public void AddRecord(ref stSettings Str)
        {
            // Clamps the caller's record, just as UpdateRecord does, before it builds the insert.
            Str.CheckSL();
            DConnection Conn = new DConnection();
            Conn.ConnectionString(DataBaseProperties.DataBaseName());

            // The key column is left out of the column and placeholder lists, so the database
            // assigns SettingsID. The Str.SettingsID value that is passed in is not used.
            string strQwery = "Insert INTO " + TableName + " (" +
                              GetAllAddFields() + ") values (" +
                              GetAllAddParFields() + ")";
            DCommand MyCommand = new DCommand(strQwery, Conn);

            // Инициализация параметров
            // начинаем с 1 поскольку первым параметром является первичный 
            // ключ который имеет значение по умолчанию

            DataBaseProperties.DataBaseField DF;
            // Builds the same 57 parameters, in the same order and with the same names, as
            // UpdateRecord does.
            for (int i = 1; i < TableInfo.Count; i++)
            {
                // Сформировали параметр
                object obj = null;
                switch ((SettingsField)i)
                {
                    case SettingsField.SF_SettingsID: obj = Str.SettingsID; break;
                    case SettingsField.SF_ClientID: obj = Str.ClientID; break;
                    case SettingsField.SF_InhaleTime: obj = Str.InhaleTime; break;
                    case SettingsField.SF_ExhaleTime: obj = Str.ExhaleTime; break;
                    case SettingsField.SF_HoldInhaleTime: obj = Str.HoldInhaleTime; break;
                    case SettingsField.SF_HoldExhaleTime: obj = Str.HoldExhaleTime; break;
                    case SettingsField.SF_DifLevel: obj = Str.DifLevel; break;
                    case SettingsField.SF_AccTime: obj = Str.AccTime; break;
                    case SettingsField.SF_SessionTime: obj = Str.SessionTime; break;
                    case SettingsField.SF_Mask: obj = Str.Mask; break;
                    case SettingsField.SF_PacerId: obj = Str.PacerId; break;
                    case SettingsField.SF_ScoreId: obj = Str.ScoreId; break;
                    case SettingsField.SF_Reserve: obj = Str.Reserve; break;
                    case SettingsField.SF_Low: obj = Str.Low; break;
                    case SettingsField.SF_Med: obj = Str.Med; break;
                    case SettingsField.SF_High: obj = Str.High; break;
                    case SettingsField.SF_Superb: obj = Str.Superb; break;
                    case SettingsField.SF_NeedBR: obj = Str.NeedBR; break;
                    case SettingsField.SF_SL_Image: obj = Str.SL_Image; break;
                    case SettingsField.SF_FB_Image: obj = Str.FB_Image; break;
                    case SettingsField.SF_BK_Sound: obj = Str.BK_Sound; break;
                    case SettingsField.SF_SL_Score: obj = Str.SL_Score; break;
                    case SettingsField.SF_FB_Score: obj = Str.FB_Score; break;
                    case SettingsField.SF_BK_Score: obj = Str.BK_Score; break;
                    case SettingsField.SF_SL_Text: obj = Str.SL_Text; break;
                    case SettingsField.SF_SL_BkImage: obj = Str.SL_BkImage; break;
                    case SettingsField.SF_Mask2: obj = Str.Mask2; break;
                    case SettingsField.SF_ScoreAvrSL: obj = Str.ScoreAvrSL; break;
                    case SettingsField.SF_Duration: obj = Str.SL_Duration; break;
                    case SettingsField.SF_Freq: obj = Str._SL_Freq; break;
                    case SettingsField.SF_Opacity: obj = Str.SL_Opacity; break;
                    case SettingsField.SF_Color: obj = Str.SL_Color; break;
                    case SettingsField.SF_ScoreAvrAT: obj = Str.ScoreAvrAT; break;
                    case SettingsField.SF_ScoreAvrFB: obj = Str.ScoreAvrFB; break;
                    case SettingsField.SF_SL_Delay: obj = Str.SL_Delay; break;
                    case SettingsField.SF_SL_PersonalText: obj = Str.SL_PersonalText; break;
                    case SettingsField.SF_PC_Mask: obj = Str.PC_Mask; break;
                    case SettingsField.SF_PC_MovingText: obj = Str.PC_MovingText; break;
                    case SettingsField.SF_PC_BackgroundImage: obj = Str.PC_BackgroundImage; break;
                    case SettingsField.SF_PC_ExpandingTextMaximizeSize: obj = Str.PC_ExpandingTextMaximizeSize; break;
                    case SettingsField.SF_PC_ExpandingTextMinimizeSize: obj = Str.PC_ExpandingTextMinimizeSize; break;
                    case SettingsField.SF_PC_FadingImage: obj = Str.PC_FadingImage; break;
                    case SettingsField.SF_PC_FadingMinimalOpacity: obj = Str.PC_FadingMinimalOpacity; break;
                    case SettingsField.SF_PC_FadingMaximalOpacity: obj = Str.PC_FadingMaximalOpacity; break;
                    case SettingsField.SF_PC_MovingFontColor: obj = Str.PC_MovingFontColor; break;
                    case SettingsField.SF_PC_MovingFontSize: obj = Str.PC_MovingFontSize; break;
                    case SettingsField.SF_PC_MovingDirection: obj = Str.PC_MovingDirection; break;
                    case SettingsField.SF_PC_ExpandingFontColor: obj = Str.PC_ExpandingFontColor; break;
                    case SettingsField.SF_PC_ExpandingText: obj = Str.PC_ExpandingTextStr; break;
                    case SettingsField.SF_PC_FadingFontColor: obj = Str.PC_FadingFontColor; break;
                    case SettingsField.SF_PC_FadingFontSize: obj = Str.PC_FadingFontSize; break;
                    case SettingsField.SF_PC_FadingText: obj = Str.PC_FadingTextStr; break;
                    case SettingsField.SF_PC_Inhale: obj = Str.PC_Inhale; break;
                    case SettingsField.SF_PC_InhalePause: obj = Str.PC_InhalePause; break;
                    case SettingsField.SF_PC_Exhale: obj = Str.PC_Exhale; break;
                    case SettingsField.SF_PC_ExhalePause: obj = Str.PC_ExhalePause; break;
                    case SettingsField.SF_PC_MovingTextExhale: obj = Str.PC_MovingTextExhale; break;
                    case SettingsField.SF_PacerSoundFile: obj = Str.PacerSoundFile; break;
                }
                DF = (DataBaseProperties.DataBaseField)TableInfo[i];
                string strPName = "@Par" + i.ToString();
                // The DbType set here is only a starting value. The assignment to Value below
                // replaces it with the field's data.
                MyCommand.Command.Parameters.AddWithValue(strPName, DF.ODType);
                if (DF.ODType == DbType.BSTR || DF.ODType == DbType.VarChar)
                {
                    if (obj == null)
                    {
                        obj = "";
                    }
                }
                MyCommand.Command.Parameters[strPName].Value = obj;
                obj = null;
            }
            // Open is outside the try block, so an exception while opening goes to the caller
            // without being logged, and the Close at the end is not reached.
            Conn.Open();
            try
            {
                // An insert that fails is logged as SDB14 with the code AR and shown in a message
                // box; the method then carries on to close the connection.
                MyCommand.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                LogFile.Append("SDB14:" + e.Message + " Code: AR"); 
                MessageBox.Show(e.ToString());
            }
            Conn.Close();    
        }
        // Функция для удаления всех записей 
        // для определеннго ClinetID
        public bool DeleteClientRecords(long ID)
        {
            // Stays 0 if the delete throws, so an error and a client with no rows both return
            // false.
            int iCount = 0;

            DConnection Conn = new DConnection();
            Conn.ConnectionString(DataBaseProperties.DataBaseName());
            try
            {
                Conn.Open();
                // Removes every settings row for this client, not just the first one that GetList
                // would read.
                string strQwery = "DELETE FROM "+TableName+" WHERE ClientID = "+ ID.ToString();
                DCommand tcmd = new DCommand(strQwery, Conn);
                // ExecuteNonQuery returns the number of affected rows, and that count decides the
                // result.
                iCount = tcmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                LogFile.Append("SDB14:" + e.Message + " Code: DC");
                MessageBox.Show(StringRS.GetString(StringID.STR_TEXT3) + e.ToString());
            }
            finally
            {
                Conn.Close();
            }
            // True when at least one row was deleted. For example, a client with two settings rows
            // gives a count of 2 and returns true.
            return (iCount > 0);
        }


        /// <summary>
        /// Overrides the CommonDB check with a plain file test on the path from
        /// DataBaseProperties.GetDataBaseName(). No connection is opened.
        /// </summary>
        public override bool DBExist()
        {
            return File.Exists(DataBaseProperties.GetDataBaseName());
        }

    }
}
