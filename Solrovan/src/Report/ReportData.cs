using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using System.Data;
using System.Drawing;
using Solrovan.VisualDesign.ControlModel;

namespace Solrovan.Report
{
    /// <summary>
    /// <BR>Основной класс данных шаблоного отчета.</BR>
    /// <BR>Здесь размещены системные свойства, такие как заголовок, содержимое и нижний колонтитул.</BR>
    /// </summary>
    [Serializable]
    public class ReportData
    {
        DesignData header;
        /// <summary>
        /// <BR>Свойство, устанавливающее свойства заголовка отчета.</BR>
        /// <para>
        /// Настройка колонок таблицы выполняется с помощью свойства <see cref="TableColumns"/>.
        /// </para>
        /// </summary>
        [XmlElement("Header")]
        public DesignData Header
        {
            get { return header; }
            set
            {
                if (header == value) return;
                header = value;
                // Sets the back-link the XML does not carry, so a loaded template's header knows
                // its ReportData.
                if (header != null) header.Parent = this;
            }
        }

        DesignData footer;
        /// <summary>
        /// <BR>Свойство, устанавливающее свойства нижнего колонтитула отчета.</BR>
        /// <para>
        /// Подвал отчета - необязательный элемент.
        /// </para>
        /// </summary>
        [XmlElement("Footer")]
        public DesignData Footer
        {
            get { return footer; }
            set
            {
                if (footer == value) return;
                footer = value;
                // Footer is optional. Null clears it without touching the old footer's Parent.
                if (footer != null) footer.Parent = this;
            }
        }

        List<ReportDataColumn> tableColumns;
        /// <summary>
        /// <BR>Свойство, устанавливающее колонки и их свойства.</BR>
        /// <para>
        /// Заполннение выполняется на этапе создания шаблона. Хранится совместно с шаблоном.
        /// </para>
        /// <para>
        /// Структура колонки:<BR/>
        /// TableDataColumn.<see cref="ReportDataColumn.Name"/> - Задает имя колонки. Задается вручную.<BR/>
        /// TableDataColumn.Type - Тип данных колонки. Данные типы поддерживает DataTable. Задается вручную.<BR/>
        /// <BR/>
        /// Подробное описание см. в разработке шаблона отчета.<BR/>
        /// </para>
        /// </summary>
        [XmlElement("TableColumns")]
        public List<ReportDataColumn> TableColumns
        {
            get { return tableColumns; }
            set
            {
                // Because of XmlElement on a list, each column is written as its own
                // "TableColumns" element with no wrapper. Renaming it changes the file format.
                if (tableColumns == value) return;
                tableColumns = value;
            }
        }
        List<ReportDataParam> tableParams;
        /// <summary>
        /// <BR>Свойство, устанавливающее параметры отчета и их свойства.</BR>
        /// <para>
        /// Заполннение выполняется на этапе создания шаблона. Хранится совместно с шаблоном.
        /// </para>
        /// <para>
        /// Структура параметра:<BR/>
        /// TableDataColumn.<see cref="ReportDataColumn.Name"/> - Задает имя колонки. Задается вручную.<BR/>
        /// TableDataColumn.Type - Тип данных колонки. Данные типы поддерживает DataTable. Задается вручную.<BR/>
        /// <BR/>
        /// Подробное описание см. в разработке шаблона отчета.<BR/>
        /// </para>
        /// </summary>
        [XmlElement("Params")]
        public List<ReportDataParam> TableParams
        {
            get { return tableParams; }
            set
            {
                if (tableParams == value) return;
                tableParams = value;
            }
        }
        /// <summary>
        /// Margins is a class, so PageMargins stays null until assigned. PageBounds is a struct and
        /// starts as an empty rectangle.
        /// </summary>
        System.Drawing.Printing.Margins pageMargins;
        [XmlElement("PageBounds")]
        public System.Drawing.Rectangle PageBounds
        {
            get { return pageBounds; }
            set { pageBounds = value; }
        }
        Rectangle pageBounds;
        [XmlElement("PageMargins")]
        public System.Drawing.Printing.Margins PageMargins
        {
            get { return pageMargins; }
            set { pageMargins = value; }
        }
        /// <summary>
        /// <BR>Конструктор основных данных отчета.</BR>
        /// </summary>
        public ReportData()
        {
            // A new template has no header or footer. The header editor does nothing in SetPage
            // while its Data has no Parent.
            header = null;
            footer = null;
            tableColumns = new List<ReportDataColumn>();
            tableParams = new List<ReportDataParam>();
        }
        /// <summary>
        /// <BR>Загружает из указанного файла XML-шаблон отчета.</BR>
        /// </summary>
        /// <param name="fullname">Полный путь к файлу, с которым работает программа.</param>
        /// <returns>Возвращает загруженную схему.</returns>
        public static ReportData Load(string fullname)
        {
            // Any failure returns null instead of throwing: a missing file, bad XML or a different
            // root element.
            ReportData rd = null;
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(ReportData));
                using (FileStream r = new FileStream(fullname, FileMode.Open, FileAccess.Read))
                {
                    rd = (ReportData)ser.Deserialize(r);
                }
            }
            catch
            {
                rd = null;
            }
            return rd;

        }
        /// <summary>
        /// <BR>Сохраняет текущий XML-шаблон отчета.</BR>
        /// </summary>
        /// <param name="fullname">Полный путь с именем файла.</param>
        /// <param name="ovl">Флаг перезаписи.</param>
        public bool Save(string fullname, bool ovl)
        {
            // The overwrite check sits outside the try, so a refused overwrite throws while write
            // errors return false. The old file is deleted only after serializing has succeeded.
            if (File.Exists(fullname) && ovl != true)
                throw new Exception("File with that name already exists");
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(ReportData));
                using (MemoryStream ms = new MemoryStream())
                {
                    ser.Serialize(ms, this);
                    if (File.Exists(fullname)) File.Delete(fullname);
                    // CreateNew fails if the file reappeared after the delete. That failure is
                    // caught and returns false.
                    using (FileStream s = new FileStream(fullname, FileMode.CreateNew))
                    {
                        ms.WriteTo(s);
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// <BR>Получает пустую таблицу параметров для заполнения</BR>
        /// </summary>
        /// <returns></returns>
        public DataTable GetParamsEmptyTable()
        {
            // Returns a table with one column per parameter and no rows. No parameters give a
            // table with no columns.
            DataTable dt = new DataTable("Params");
            foreach (ReportDataParam d in this.TableParams)
            {
                // "Int32" becomes "System.Int32", while a name already containing "System." is
                // used unchanged. Type.GetType returns null for a name it cannot resolve, and a
                // repeated parameter name makes Columns.Add throw.
                dt.Columns.Add(d.Name, Type.GetType((d.TypeName.Contains("System.") == true ? d.TypeName : "System." + d.TypeName)));
            }
            return dt;
        }
    }
}
