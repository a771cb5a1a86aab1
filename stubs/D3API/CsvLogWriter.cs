// Stand-in for the maker's D3API library (D3API.Common.CsvLogWriter): writes records as CSV lines,
// one file a day in a chosen folder, with a header line of the field names.
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace D3API.Common
{
    public class CsvLogWriter
    {
        public struct ParamsStruct
        {
            public string FolderPath;
            public string NamePrefix;

            public ParamsStruct(string folder)
            {
                FolderPath = folder;
                NamePrefix = "";
            }
        }

        public static readonly ParamsStruct DefParams = new ParamsStruct("");

        private readonly string[] Fields;

        /// <summary>
        /// fields: the names of the public fields or properties that each record gives, in column order.
        /// </summary>
        public CsvLogWriter(string[] fields)
        {
            Fields = fields;
            Params = DefParams;
        }

        public ParamsStruct Params { get; set; }

        /// <summary>
        /// True when the folder is set and exists.
        /// </summary>
        public bool Enabled => !string.IsNullOrEmpty(Params.FolderPath) && Directory.Exists(Params.FolderPath);

        /// <summary>
        /// Appends the record to the file of the day, &lt;folder&gt;/&lt;prefix&gt;yyyyMMdd.csv.
        /// </summary>
        public void WriteToLog(object record)
        {
            string[] values = new string[Fields.Length];
            for (int i = 0; i < Fields.Length; i++)
            {
                FieldInfo field = record.GetType().GetField(Fields[i]);
                values[i] = Convert.ToString(field != null ? field.GetValue(record) : record.GetType().GetProperty(Fields[i]).GetValue(record));
            }
            try
            {
                lock (Fields)
                {
                    string file = Path.Combine(Params.FolderPath, Params.NamePrefix + DateTime.Now.ToString("yyyyMMdd") + ".csv");
                    bool header = !File.Exists(file);
                    using (StreamWriter writer = new StreamWriter(file, true, Encoding.UTF8))
                    {
                        if (header)
                            writer.WriteLine(ToLine(Fields));
                        writer.WriteLine(ToLine(values));
                    }
                }
            }
            catch (IOException ex)
            {
                Console.Error.WriteLine("CsvLogWriter: " + ex.Message);
            }
        }

        /// <summary>
        /// Values that hold a comma, a quote or a line break are quoted, their quotes doubled.
        /// </summary>
        private static string ToLine(string[] values)
        {
            string[] cells = new string[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                string value = values[i] ?? "";
                cells[i] = value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? value : "\"" + value.Replace("\"", "\"\"") + "\"";
            }
            return string.Join(",", cells);
        }
    }
}
